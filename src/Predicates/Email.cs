/*
 * Tests whether one field's retrieved value is a string that matches a regular expression, by
 * default a loose e-mail shape.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Predicates
{
    public class Email : Predicate, IEquatable<Email>
    {
        public const string PATTERN_EMAIL = @"^[^@\s\t\r\n]+@[^@\s\t\r\n]+\.[^@\s\t\r\n]+$";

        [JsonConstructor]
        public Email(Guid fieldId, string pattern = PATTERN_EMAIL)
        {
            FieldId = fieldId;
            Pattern = pattern ?? PATTERN_EMAIL;
        }

        private Email(Email other) : base(other)
        {
            FieldId = other.FieldId;
            Pattern = other.Pattern;
        }

        public Guid FieldId { get; }
        public string Pattern { get; }

        public override Email DeepCopy()
        {
            return new Email(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as Email);
        }

        public override bool Equals(Predicate? other)
        {
            return Equals(other as Email);
        }

        public bool Equals(Email? other)
        {
            return base.Equals(other) &&
                   FieldId == other!.FieldId &&
                   Pattern == other.Pattern;
        }

        public override int GetHashCode()
        {
            // Pattern is left out of the hash, but equal predicates still hash alike, since Equals
            // also requires the same FieldId.
            return HashCode.Combine(nameof(Email), FieldId);
        }

        public override bool IsTrue(IValueRetriever vr)
        {
            var value = vr.Retrieve(FieldId);
            // A null or non-string value is false without the regex being run.
            return value is string valueString && System.Text.RegularExpressions.Regex.IsMatch(valueString, Pattern);
        }

        public static bool operator ==(Email? left, Email? right)
        {
            return EqualityComparer<Email>.Default.Equals(left, right);
        }

        public static bool operator !=(Email? left, Email? right)
        {
            return !(left == right);
        }
    }
}
