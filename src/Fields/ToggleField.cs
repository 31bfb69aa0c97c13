using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Fields;

/// <summary>
/// A two-state field whose two states are each described by a FieldOption.
/// </summary>
public sealed class ToggleField : Field, IEquatable<ToggleField>
{
    /// <summary>
    /// All three option and value arguments are required; passing null throws
    /// ArgumentNullException.
    /// </summary>
    [JsonConstructor]
    public ToggleField(
        Guid fieldId,
        string label,
        string placeholder,
        FieldOption toggleOn,
        FieldOption toggleOff,
        string defaultValue
    ) : base( 
        fieldId, 
        label, 
        placeholder 
    )
    {
        // Each option must be non-null, but the two options are not required to be different from
        // each other.
        this.ToggleOn = toggleOn ?? throw new ArgumentNullException(nameof(toggleOn));
        this.ToggleOff = toggleOff ?? throw new ArgumentNullException(nameof(toggleOff));
        // It is not checked that DefaultValue matches either option's Value.
        this.DefaultValue = defaultValue ?? throw new ArgumentNullException(nameof(defaultValue));
    }


    /// <summary>
    /// Both options are deep-copied, so the copy shares no FieldOption instances with the original.
    /// </summary>
    private ToggleField( ToggleField other )
        : base( other )
        => (ToggleOn, ToggleOff, DefaultValue) = (other.ToggleOn.DeepCopy(), other.ToggleOff.DeepCopy(), other.DefaultValue);


    /// <summary>
    /// The option that stands for the on state.
    /// </summary>
    public FieldOption ToggleOn { get; }

    /// <summary>
    /// The option that stands for the off state.
    /// </summary>
    public FieldOption ToggleOff { get; }


    /// <summary>
    /// The default value for this toggle field. If the <see cref="ToggleOn"/> value
    /// should be selected by default, the property value will be empty. If on the other
    /// hand the <see cref="ToggleOff"/> value should be selected, it shall be populated
    /// with the value of the <see cref="ToggleOff"/> property.
    /// </summary>
    public string DefaultValue { get; }


    /// <inheritdoc />
    public override Field DeepCopy() 
        => new ToggleField( this );


    /// <inheritdoc />
    public override bool Equals( object? obj ) 
        => this.Equals( obj as ToggleField );


    /// <inheritdoc />
    public override bool Equals( Field other ) 
        => this.Equals( other as ToggleField );


    /// <inheritdoc />
    public bool Equals( ToggleField? other ) 
        => base.Equals( other )
           && this.ToggleOn.Equals(other.ToggleOn)
           && this.ToggleOff.Equals(other.ToggleOff)
           && this.DefaultValue == other.DefaultValue;

    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( this.FieldId, this.Label, this.Placeholder, this.ToggleOn, this.ToggleOff, this.DefaultValue );


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( ToggleField? left, ToggleField? right )
        => EqualityComparer<ToggleField>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( ToggleField? left, ToggleField? right )
        => !( left == right );

    #endregion
}
