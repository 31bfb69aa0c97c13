/*
 * Tests whether one field's retrieved value lies below a fixed operand, or at or below it when
 * Inclusive is set. Comparisons exist only for int, decimal, DateTime and TimeSpan. Int and
 * decimal may be mixed, while DateTime and TimeSpan each compare only with their own type. Any
 * other pairing, or a null value, gives false instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Predicates
{
    public class LesserThanValue : Predicate, IEquatable<LesserThanValue>
    {
        [JsonConstructor]
        public LesserThanValue(Guid fieldId, object value, bool inclusive)
        {
            FieldId = fieldId;
            // The operand must not be null, and copies pass back through this constructor, so the
            // check runs for them too.
            Value = value ?? throw new ArgumentNullException(nameof(value));
            Inclusive = inclusive;
        }

        private LesserThanValue(LesserThanValue other) : this(other.FieldId, other.Value, other.Inclusive)
        {
        }

        public Guid FieldId { get; }
        [JsonConverter(typeof(OperandJsonConverter))]
        public object Value { get; }
        public bool Inclusive { get; }

        public override LesserThanValue DeepCopy()
        {
            return new LesserThanValue(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as LesserThanValue);
        }

        public override bool Equals(Predicate? other)
        {
            return Equals(other as LesserThanValue);
        }

        public bool Equals(LesserThanValue? other)
        {
            // Both Inclusive and the operand's exact type count, so operands 10 and 10m give
            // unequal predicates with the same results.
            return base.Equals(other) &&
                   FieldId.Equals(other!.FieldId) &&
                   Inclusive.Equals(other.Inclusive) &&
                   Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(nameof(LesserThanValue), FieldId, Value, Inclusive);
        }

        public override bool IsTrue(IValueRetriever vr)
        {
            var value = vr.Retrieve(FieldId);
            if (value == null) return false;
            // For value 10m against operand 10, the int is widened to decimal, so the result is
            // false when exclusive and true when inclusive. A TimeSpan value against a DateTime
            // operand, or a double value against any operand, is false.
            return value switch {
                int valueInt => Value switch {
                    int v => Inclusive ? valueInt <= v : valueInt < v,
                    decimal v => Inclusive ? valueInt <= v : valueInt < v,
                    _ => false
                },
                decimal valueDecimal => Value switch {
                    int v => Inclusive ? valueDecimal <= v : valueDecimal < v,
                    decimal v => Inclusive ? valueDecimal <= v : valueDecimal < v,
                    _ => false
                },
                DateTime valueDatetime => Value switch {
                    DateTime v => Inclusive ? valueDatetime <= v : valueDatetime < v,
                    _ => false
                },
                TimeSpan valueDuration => Value switch {
                    TimeSpan v => Inclusive ? valueDuration <= v : valueDuration < v,
                    _ => false
                },
                _ => false
            };
        }

        public static bool operator ==(LesserThanValue? left, LesserThanValue? right)
        {
            return EqualityComparer<LesserThanValue>.Default.Equals(left, right);
        }

        public static bool operator !=(LesserThanValue? left, LesserThanValue? right)
        {
            return !(left == right);
        }
    }
}
