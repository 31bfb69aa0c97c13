/*
 * Tests whether one field's retrieved value equals a fixed, non-null operand. A retrieved list is
 * compared element by element and in order against a list operand, and a one-element list also
 * matches a single operand. Any other value is compared with the operand's own Equals, and null is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Predicates
{
    public class EqualsValue : Predicate, IEquatable<EqualsValue>
    {
        [JsonConstructor]
        public EqualsValue(Guid fieldId, object value)
        {
            FieldId = fieldId;
            Value = value ?? throw new ArgumentNullException(nameof(value));
        }

        private EqualsValue(EqualsValue other) : base(other)
        {
            FieldId = other.FieldId;
            Value = other.Value;
        }

        public Guid FieldId { get; }
        /// <summary>
        /// The object-typed operand is read and written through OperandJsonConverter rather than
        /// through the serializer's default handling of object.
        /// </summary>
        [JsonConverter(typeof(OperandJsonConverter))]
        public object Value { get; }

        public override EqualsValue DeepCopy()
        {
            return new EqualsValue(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as EqualsValue);
        }

        public override bool Equals(Predicate? other)
        {
            return Equals(other as EqualsValue);
        }

        public bool Equals(EqualsValue? other)
        {
            // Value.Equals is type-sensitive, so operands 3 and 3m make different predicates.
            return base.Equals(other) &&
                   FieldId.Equals(other!.FieldId) &&
                   Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(nameof(EqualsValue), FieldId, Value);
        }

        public override bool IsTrue(IValueRetriever vr)
        {
            var value = vr.Retrieve(FieldId);
            // A string is not an IEnumerable<object>, because char is a value type, so strings
            // reach the single-value arm. A list operand ["a","b"] matches only the list
            // ["a","b"]. A single operand "a" matches the list ["a"] but not ["a","b"]. A boxed
            // int 3 never equals a decimal 3m.
            return value switch {
                IEnumerable<object> valueEnumerable => Value is IEnumerable<object> valueOperandEnumerable ?
                    valueEnumerable.SequenceEqual(valueOperandEnumerable) :
                    valueEnumerable.Count() == 1 && valueEnumerable.First().Equals(Value),
                { } val => Value.Equals(val),
                _ => false
            };
        }

        public static bool operator ==(EqualsValue? left, EqualsValue? right)
        {
            return EqualityComparer<EqualsValue>.Default.Equals(left, right);
        }

        public static bool operator !=(EqualsValue? left, EqualsValue? right)
        {
            return !(left == right);
        }
    }
}
