using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Fields;

/// <summary>
/// A text input field that has a single line or several lines.
/// </summary>
public sealed class TextField : Field, IEquatable<TextField>
{
    /// <summary>
    /// Mask and defaultValue are declared non-null here, but the properties allow null and none of
    /// them is checked.
    /// </summary>
    [JsonConstructor]
    public TextField(
        Guid fieldId,
        string label,
        string placeholder,
        int rows,
        string mask,
        string defaultValue
    ) : base(
        fieldId,
        label,
        placeholder
    ) => (this.Rows, this.Mask, this.DefaultValue) = (rows, mask, defaultValue);

    /// <summary>
    /// All members are immutable, so the copy is independent.
    /// </summary>
    private TextField( TextField other ) 
        : base( other )
        => (this.Rows, this.Mask, this.DefaultValue) = (other.Rows, other.Mask, other.DefaultValue);


    /// <summary>
    /// How many rows the field should have, i.e. effectively how high the field shall be.
    /// If the value is <c>1</c>, a normal input field (not text area) is rendered, otherwise
    /// a text area with the corresponding amount of rows is rendered.
    /// </summary>
    public int Rows { get; }

    /// <summary>
    /// Mask to determine pattern this field's value needs to adhere to. 
    /// </summary>
    public string? Mask { get; }

    /// <summary>
    /// The default value to display.
    /// </summary>
    public string? DefaultValue { get; }

    /// <inheritdoc />
    public override Field DeepCopy() 
        => new TextField( this );


    /// <inheritdoc />
    public override bool Equals( object? obj ) 
        => this.Equals( obj as TextField );


    /// <inheritdoc />
    public override bool Equals( Field other ) 
        => this.Equals( other as TextField );


    /// <inheritdoc />
    public bool Equals( TextField? other )
        => base.Equals( other )
           && this.Rows == other.Rows
           && this.Mask == other.Mask
           && this.DefaultValue == other.DefaultValue;


    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( this.FieldId, this.Label, this.Placeholder, this.Rows, this.Mask, this.DefaultValue );


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( TextField? left, TextField? right )
        => EqualityComparer<TextField>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( TextField? left, TextField? right )
        => !( left == right );

    #endregion
}
