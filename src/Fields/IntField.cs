using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Fields;

/// <summary>
/// An integer field with optional bounds and a step size.
/// </summary>
public sealed class IntField : Field, IEquatable<IntField>
{
    /// <inheritdoc />
    [JsonConstructor]
    public IntField(
        Guid fieldId,
        string label,
        string placeholder,
        int? minValue,
        int? maxValue,
        int step,
        int? defaultValue
    ) : base(
        fieldId,
        label,
        placeholder
    ) => ( this.MinValue, this.MaxValue, this.Step, this.DefaultValue ) = ( minValue, maxValue, step, defaultValue );

    /// <summary>
    /// All members are value types, so this assignment is a full copy.
    /// </summary>
    private IntField( IntField other ) 
        : base( other )
        => ( this.MinValue, this.MaxValue, this.Step, this.DefaultValue ) = ( other.MinValue, other.MaxValue, other.Step, other.DefaultValue );

    /// <summary>
    /// The optional minimum value to allow for the field's value or
    /// <c>null</c> if the field does not limit the value. 
    /// </summary>
    public int? MinValue { get; }

    /// <summary>
    /// The optional maximum value to allow for the field's value or
    /// <c>null</c> if the field does not limit the value. 
    /// </summary>
    public int? MaxValue { get; }

    /// <summary>
    /// The step size to increase or decrease the value by when the user
    /// pressed the corresponding increase or decrease buttons.
    /// </summary>
    public int Step { get; }


    /// <summary>
    /// The default value or <c>null</c> if the field does not have a default
    /// value.
    /// </summary>
    public int? DefaultValue { get; }

    /// <inheritdoc />
    public override IntField DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object? obj ) 
        => this.Equals( obj as IntField );


    /// <inheritdoc />
    public override bool Equals( Field other ) 
        => this.Equals( other as IntField );


    /// <inheritdoc />
    public bool Equals( IntField? other ) 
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
    public static bool operator ==( IntField? left, IntField? right )
        => EqualityComparer<IntField>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( IntField? left, IntField? right )
        => !( left == right );

    #endregion
}
