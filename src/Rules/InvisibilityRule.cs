/*
 * Pairs a non-empty list of field ids with the predicate stored as InvisibleWhen. The rule only
 * stores and compares these two parts. Copying duplicates the id list into an array and asks the
 * predicate for its own deep copy.
 */
using Welvevex.Matchreporting.Core.Contracts;
using Welvevex.Matchreporting.Forms.Predicates;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welvevex.Matchreporting.Forms.Rules
{
    public class InvisibilityRule : IDeepCopy<InvisibilityRule>, IEquatable<InvisibilityRule>
    {
        public InvisibilityRule(IEnumerable<Guid> invisibleFields, Predicate invisibleWhen)
        {
            InvisibleFields = invisibleFields ?? throw new ArgumentNullException(nameof(invisibleFields));
            // Duplicate ids are not rejected; only a null or empty list is.
            if (!InvisibleFields.Any()) throw new ArgumentException($"{nameof(invisibleFields)} may not be empty.");
            // The predicate is required, so a rule with no condition cannot be built.
            InvisibleWhen = invisibleWhen ?? throw new ArgumentNullException(nameof(invisibleWhen));
        }

        private InvisibilityRule(InvisibilityRule other)
        {
            // Guids are values, so ToArray yields an independent id list.
            InvisibleFields = other.InvisibleFields.ToArray();
            InvisibleWhen = other.InvisibleWhen.DeepCopy();
        }

        public IEnumerable<Guid> InvisibleFields { get; }
        public Predicate InvisibleWhen { get; }

        public InvisibilityRule DeepCopy()
        {
            return new InvisibilityRule(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as InvisibilityRule);
        }

        public bool Equals(InvisibilityRule? other)
        {
            // Field order matters: ids [a, b] and [b, a] make unequal rules, and the predicates
            // are compared with their own Equals.
            return other != null &&
                   InvisibleFields.SequenceEqual(other.InvisibleFields) &&
                   InvisibleWhen.Equals(other.InvisibleWhen);
        }

        public override int GetHashCode()
        {
            // InvisibleFields is hashed item by item, so equal rules with separate id arrays hash
            // alike.
            return HashCode.Combine(InvisibleFields.Aggregate(0, HashCode.Combine), InvisibleWhen);
        }

        public static bool operator ==(InvisibilityRule? left, InvisibilityRule? right)
        {
            return EqualityComparer<InvisibilityRule>.Default.Equals(left, right);
        }

        public static bool operator !=(InvisibilityRule? left, InvisibilityRule? right)
        {
            return !(left == right);
        }
    }
}
