/*
 * Abstract base for form fields that holds the id, label and placeholder shared by every field
 * kind. It serializes polymorphically, with each of the ten registered subclasses tagged by its
 * class name. Subclasses chain their copy constructors and Equals overrides to this base, then add
 * their own properties, and must override GetHashCode over the same values.
 */
using System.Text.Json.Serialization;
using Welvevex.Matchreporting.Core.Contracts;

namespace Welvevex.Matchreporting.Forms.Fields;


/// <summary>
/// Base class for all <see cref="Form"/> fields.
/// </summary>
[JsonDerivedType(typeof(CheckboxField), nameof(CheckboxField))]
[JsonDerivedType(typeof(DateField), nameof(DateField))]
[JsonDerivedType(typeof(DecimalField), nameof(DecimalField))]
[JsonDerivedType(typeof(FileField), nameof(FileField))]
[JsonDerivedType(typeof(IntField), nameof(IntField))]
[JsonDerivedType(typeof(RadioField), nameof(RadioField))]
[JsonDerivedType(typeof(SelectField), nameof(SelectField))]
[JsonDerivedType(typeof(TextField), nameof(TextField))]
[JsonDerivedType(typeof(TimeField), nameof(TimeField))]
[JsonDerivedType(typeof(ToggleField), nameof(ToggleField))]
public abstract class Field : IDeepCopy<Field>, IEquatable<Field>
{
    /// <param name="fieldId">The field reference's <see cref="Guid"/>. </param>
    protected Field(
        Guid fieldId,
        string label,
        string placeholder
    ) => (this.FieldId, this.Label, this.Placeholder) = (fieldId, label, placeholder);

    /// <summary>
    /// Copy constructor for subclass DeepCopy methods; a Guid and two immutable strings need no
    /// further copying.
    /// </summary>
    protected Field( Field other ) => (this.FieldId, this.Label, this.Placeholder) = (other.FieldId, other.Label, other.Placeholder);
    

    public Guid FieldId { get; }

    public string Label { get; }

    public string Placeholder { get; }


    public abstract Field DeepCopy();


    public abstract override bool Equals( object other );


    /// <summary>
    /// Case-sensitive match on id, label and placeholder; null gives false.
    /// </summary>
    public virtual bool Equals( Field other )
        => other is not null
           && this.FieldId.Equals( other.FieldId )
           && this.Label == other.Label
           && this.Placeholder == other.Placeholder
        ;


    public abstract override int GetHashCode();
}
