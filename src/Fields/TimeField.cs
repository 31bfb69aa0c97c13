using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Fields;

/// <summary>
/// Field to represent times.
/// </summary>
public sealed class TimeField : Field, IEquatable<TimeField>
{
    /// <inheritdoc />
    /// <param name="defaultValue">
    /// The default <see cref="TimeSpan"/> value or <c>null</c>.</param>
    [JsonConstructor]
    public TimeField(
        Guid fieldId,
        string label,
        string placeholder,
        TimeSpan? defaultValue
    ) : base(
        fieldId,
        label,
        placeholder
    ) => this.DefaultValue = defaultValue;

    /// <summary>
    /// TimeSpan? is a value type, so assigning it copies it.
    /// </summary>
    private TimeField( TimeField other ) 
        : base( other )
        => this.DefaultValue = other.DefaultValue;

    /// <summary>
    /// The default <see cref="TimeSpan"/> value if such a default value has
    /// been assigned on creation of the field or <c>null</c> of no
    /// default value has been provided.
    /// </summary>
    public TimeSpan? DefaultValue { get; }

    /// <inheritdoc />
    public override TimeField DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object? obj ) 
        => this.Equals( obj as TimeField );


    /// <inheritdoc />
    public override bool Equals( Field other ) 
        => this.Equals( other as TimeField );


    /// <inheritdoc />
    public bool Equals( TimeField? other ) 
        => base.Equals( other ) 
           && this.DefaultValue.Equals( other.DefaultValue )
        ;


    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( this.FieldId, this.Label, this.Placeholder, this.DefaultValue );


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( TimeField? left, TimeField? right )
        => EqualityComparer<TimeField>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( TimeField? left, TimeField? right )
        => !( left == right );

    #endregion
}
