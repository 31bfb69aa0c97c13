/*
 * Combines child predicates with logical OR: IsTrue holds when at least one child holds for the
 * given value retriever. Children keep their given order, which equality and hashing respect. A
 * deep copy rebuilds the list from each child's DeepCopy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Predicates
{
    public class Any : Predicate, IEquatable<Any>
    {
        [JsonConstructor]
        public Any(IEnumerable<Predicate> predicates)
        {
            Predicates = predicates ?? throw new ArgumentNullException(nameof(predicates));
            // An empty list is rejected, because Enumerable.Any over no children would make this
            // predicate always false.
            if (!Predicates.Any()) throw new ArgumentException($"{nameof(predicates)} may not be empty");
        }

        private Any(Any other) : base(other)
        {
            // ToList gives the copy its own materialised list rather than a query over the
            // source's children.
            Predicates = other.Predicates.Select(p => p.DeepCopy()).ToList();
        }

        public IEnumerable<Predicate> Predicates { get; }

        public override Any DeepCopy()
        {
            return new Any(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as Any);
        }

        public override bool Equals(Predicate? other)
        {
            return Equals(other as Any);
        }

        public bool Equals(Any? other)
        {
            return base.Equals(other) &&
                   Predicates.SequenceEqual(other!.Predicates);
        }

        public override int GetHashCode()
        {
            // The children are hashed item by item, so equal Any predicates hash alike.
            return HashCode.Combine(Predicates.Aggregate(0, HashCode.Combine));
        }

        public override bool IsTrue(IValueRetriever vr)
        {
            // Evaluation stops at the first child that is true, so for children [false, true, x]
            // the child x is never asked.
            return Predicates.Any(x => x.IsTrue(vr));
        }

        public static bool operator ==(Any? left, Any? right)
        {
            return EqualityComparer<Any>.Default.Equals(left, right);
        }

        public static bool operator !=(Any? left, Any? right)
        {
            return !(left == right);
        }
    }
}
