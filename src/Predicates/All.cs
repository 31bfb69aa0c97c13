/*
 * Combines child predicates with logical AND: IsTrue holds only when every child holds for the
 * same value retriever. Children keep their given order, which equality and hashing both respect.
 * A deep copy rebuilds the child list from each child's own DeepCopy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Predicates
{
    public class All : Predicate, IEquatable<All>
    {
        [JsonConstructor]
        public All(IEnumerable<Predicate> predicates)
        {
            Predicates = predicates ?? throw new ArgumentNullException(nameof(predicates));
            // Rejecting an empty list keeps IsTrue from being vacuously true, since Enumerable.All
            // returns true when there are no elements.
            if (!Predicates.Any()) throw new ArgumentException($"{nameof(predicates)} may not be empty");
        }

        private All(All other) : base(other)
        {
            // ToList materialises the copied children, so the copy holds its own list instead of a
            // lazy query over the source.
            Predicates = other.Predicates.Select(p => p.DeepCopy()).ToList();
        }

        public IEnumerable<Predicate> Predicates { get; }

        public override All DeepCopy()
        {
            return new All(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as All);
        }

        public override bool Equals(Predicate? other)
        {
            return Equals(other as All);
        }

        public bool Equals(All? other)
        {
            return base.Equals(other) &&
                   Predicates.SequenceEqual(other!.Predicates);
        }

        public override int GetHashCode()
        {
            // The children are hashed item by item, so two equal All predicates hash alike.
            return HashCode.Combine(Predicates.Aggregate(0, HashCode.Combine));
        }

        public override bool IsTrue(IValueRetriever vr)
        {
            // Enumerable.All stops at the first false child, so the children after it are not
            // evaluated.
            return Predicates.All(x => x.IsTrue(vr));
        }

        public static bool operator ==(All? left, All? right)
        {
            return EqualityComparer<All>.Default.Equals(left, right);
        }

        public static bool operator !=(All? left, All? right)
        {
            return !(left == right);
        }
    }
}
