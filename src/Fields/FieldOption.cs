/*
 * Immutable choice item used by radio, select and toggle fields, with a submitted value, display
 * text and an optional color. Equality and hashing cover all three properties, so options built
 * from the same values compare equal and collapse in hashed collections. ToString yields the
 * display text.
 */
using System.Text.Json.Serialization;
using Welvevex.Matchreporting.Core.Contracts;

namespace Welvevex.Matchreporting.Forms.Fields;

public class FieldOption : IDeepCopy<FieldOption>, IEquatable<FieldOption>
{
    [JsonConstructor]
    public FieldOption(
        string value,
        string text,
        string? color
    )
    {
        // Value and text are required: a null for either throws ArgumentNullException naming that
        // parameter, while color may stay null.
        this.Value = value ?? throw new ArgumentNullException(nameof(value));
        this.Text = text ?? throw new ArgumentNullException(nameof(text));
        this.Color = color;
    }


    /// <summary>
    /// Private copy constructor behind DeepCopy; all members are immutable strings, so the new
    /// instance equals its source.
    /// </summary>
    private FieldOption(FieldOption other)
    {
        this.Value = other.Value;
        this.Text = other.Text;
        this.Color = other.Color;
    }


    public string Value { get; }

    public string Text { get; }


    public string? Color { get; }


    /// <inheritdoc />
    public override string ToString()
        => this.Text;

    /// <inheritdoc />
    public FieldOption DeepCopy() 
        => new(this);


    /// <inheritdoc />
    public override bool Equals(object? obj)
        => this.Equals(obj as FieldOption);


    /// <inheritdoc />
    public bool Equals(FieldOption? other)
        => null != other
           && this.Value == other.Value
           && this.Text == other.Text
           && this.Color == other.Color;


    /// <inheritdoc />
    public override int GetHashCode()
        => HashCode.Combine(this.Value, this.Text, this.Color);


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==(FieldOption? left, FieldOption? right)
        => EqualityComparer<FieldOption>.Default.Equals(left, right);


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=(FieldOption? left, FieldOption? right)
        => !(left == right);

    #endregion
}
