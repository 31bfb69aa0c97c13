/*
 * Ties a non-empty list of field ids to the predicate stored as ValidWhen and to an error message.
 * All three parts are required at construction. Copying gives the rule its own id array and a deep
 * copy of the predicate. Equality compares the message, the ids in order and the predicate.
 */
using Welvevex.Matchreporting.Core.Contracts;
using Welvevex.Matchreporting.Forms.Predicates;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welvevex.Matchreporting.Forms.Rules
{
    public class ValidationRule : IDeepCopy<ValidationRule>, IEquatable<ValidationRule>
    {
        public ValidationRule(IEnumerable<Guid> invalidFields, Predicate validWhen, string errorMessage)
        {
            InvalidFields = invalidFields ?? throw new ArgumentNullException(nameof(invalidFields));
            if (!InvalidFields.Any()) throw new ArgumentException($"{nameof(invalidFields)} may not be empty.");
            ValidWhen = validWhen ?? throw new ArgumentNullException(nameof(validWhen));
            // The message must not be null, but an empty string is still accepted.
            ErrorMessage = errorMessage ?? throw new ArgumentNullException(nameof(errorMessage));
        }

        private ValidationRule(ValidationRule other)
        {
            InvalidFields = other.InvalidFields.ToArray();
            ValidWhen = other.ValidWhen.DeepCopy();
            // Strings are immutable, so sharing the message with the source is enough for a deep
            // copy.
            ErrorMessage = other.ErrorMessage;
        }

        public IEnumerable<Guid> InvalidFields { get; }
        public Predicate ValidWhen { get; }
        public string ErrorMessage { get; }

        public ValidationRule DeepCopy()
        {
            return new ValidationRule(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as ValidationRule);
        }

        public bool Equals(ValidationRule? other)
        {
            return other != null &&
                   ErrorMessage.Equals(other.ErrorMessage) &&
                   InvalidFields.SequenceEqual(other.InvalidFields) &&
                   ValidWhen.Equals(other.ValidWhen);
        }

        public override int GetHashCode()
        {
            // The id collection is hashed by its contents, not by reference.
            return HashCode.Combine(InvalidFields.Aggregate(0, HashCode.Combine), ValidWhen, ErrorMessage);
        }

        public static bool operator ==(ValidationRule? left, ValidationRule? right)
        {
            return EqualityComparer<ValidationRule>.Default.Equals(left, right);
        }

        public static bool operator !=(ValidationRule? left, ValidationRule? right)
        {
            return !(left == right);
        }
    }
}
