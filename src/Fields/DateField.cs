using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Fields;



/// <summary>
/// Field to represent dates on a <see cref="Form"/>.
/// </summary>
public sealed class DateField : Field, IEquatable<DateField>
{
    /// <inheritdoc />
    /// <param name="defaultValue">
    /// The default <see cref="System.DateTime "/>value or <c>null</c>.</param>
    [JsonConstructor]
    public DateField(
        Guid fieldId,
        string label,
        string placeholder,
        DateTime? defaultValue
    ) : base(
        fieldId,
        label,
        placeholder
    ) => this.DefaultValue = defaultValue;

    /// <summary>
    /// DateTime? is a value type, so assigning it copies it.
    /// </summary>
    private DateField( DateField other ) 
        : base( other )
        => this.DefaultValue = other.DefaultValue;

    /// <summary>
    /// The default <see cref="DateTime"/> value if such a default value has
    /// been assigned on creation of the field or <c>null</c> of no
    /// default value has been provided.
    /// </summary>
    public DateTime? DefaultValue { get; }

    /// <inheritdoc />
    public override DateField DeepCopy() 
        => new (this);


    /// <inheritdoc />
    public override bool Equals( object? obj ) 
        => this.Equals( obj as DateField );


    /// <inheritdoc />
    public override bool Equals( Field other ) 
        => this.Equals( other as DateField );


    /// <inheritdoc />
    public bool Equals( DateField? other ) 
        => base.Equals( other ) 
           && ( this.DefaultValue switch {
                    null => other.DefaultValue is null,
                    _ => this.DefaultValue.Value == other.DefaultValue,
                } 
            );


    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( this.FieldId, this.Label, this.Placeholder, this.DefaultValue );


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( DateField? left, DateField? right )
        => EqualityComparer<DateField>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( DateField? left, DateField? right )
        => !( left == right );

    #endregion
}
