using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Fields;

/// <summary>
/// A numeric field for decimal values with optional bounds.
/// </summary>
public sealed class DecimalField : Field, IEquatable<DecimalField>
{
    /// <inheritdoc />
    [JsonConstructor]
    public DecimalField(
        Guid fieldId,
        string label,
        string placeholder,
        decimal? minValue,
        decimal? maxValue,
        decimal step,
        decimal? defaultValue
    ) : base(
        fieldId,
        label,
        placeholder
    ) => ( this.MinValue, this.MaxValue, this.Step, this.DefaultValue ) = ( minValue, maxValue, step, defaultValue );

    /// <summary>
    /// All members are value types, so this assignment is already a deep copy.
    /// </summary>
    private DecimalField( DecimalField other ) 
        : base( other )
        => ( this.MinValue, this.MaxValue, this.Step, this.DefaultValue ) = ( other.MinValue, other.MaxValue, other.Step, other.DefaultValue );

    /// <summary>
    /// The optional minimum value to allow for the field's value or
    /// <c>null</c> if the field does not limit the value. 
    /// </summary>
    public decimal? MinValue { get; }

    /// <summary>
    /// The optional maximum value to allow for the field's value or
    /// <c>null</c> if the field does not limit the value. 
    /// </summary>
    public decimal? MaxValue { get; }

    /// <summary>
    /// The step size to increase or decrease the value by when the user
    /// pressed the corresponding increase or decrease buttons.
    /// </summary>
    public decimal Step { get; }


    /// <summary>
    /// The default value or <c>null</c> if the field does not have a default
    /// value.
    /// </summary>
    public decimal? DefaultValue { get; }

    /// <inheritdoc />
    public override DecimalField DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object? obj ) 
        => this.Equals( obj as DecimalField );


    /// <inheritdoc />
    public override bool Equals( Field other ) 
        => this.Equals( other as DecimalField );


    /// <inheritdoc />
    public bool Equals( DecimalField? other ) 
        => base.Equals( other )
           && this.MinValue == other.MinValue
           && this.MaxValue == other.MaxValue
           && this.Step == other.Step
           && this.DefaultValue == other.DefaultValue;


    /// <inheritdoc />
    public override int GetHashCode() => HashCode.Combine(
        this.FieldId, 
        this.Label, 
        this.Placeholder, 
        this.MinValue, 
        this.MaxValue, 
        this.Step, 
        this.DefaultValue );


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( DecimalField? left, DecimalField? right )
        => EqualityComparer<DecimalField>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( DecimalField? left, DecimalField? right )
        => !( left == right );

    #endregion
}
