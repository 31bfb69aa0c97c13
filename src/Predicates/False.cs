/*
 * A predicate that is never true, whatever the field values. It holds no state of its own, so
 * copying and equality defer to the Predicate base.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Predicates
{
    public class False : Predicate, IEquatable<False>
    {
        [JsonConstructor]
        public False()
        {
        }

        private False(False other) : base(other)
        {
        }

        public override False DeepCopy()
        {
            return new False(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as False);
        }

        public override bool Equals(Predicate? other)
        {
            return Equals(other as False);
        }

        public bool Equals(False? other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            // The hash depends only on the type name, so every instance within a process hashes
            // alike, which fits an equality that compares no fields of its own.
            return HashCode.Combine(nameof(False));
        }

        public override bool IsTrue(IValueRetriever vr)
        {
            // vr is ignored and never dereferenced, so even a null retriever yields false.
            return false;
        }

        public static bool operator ==(False? left, False? right)
        {
            return EqualityComparer<False>.Default.Equals(left, right);
        }

        public static bool operator !=(False? left, False? right)
        {
            return !(left == right);
        }
    }
}
