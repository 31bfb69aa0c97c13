using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Fields;

/// <summary>
/// A checkbox field that can have two or three states.
/// </summary>
public sealed class CheckboxField : Field, IEquatable<CheckboxField>
{
    /// <summary>
    /// defaultValue null means the unidentified state. The constructor does not check that
    /// EnableUnidentifiedState is true when it is null.
    /// </summary>
    [JsonConstructor]
    public CheckboxField(
        Guid fieldId,
        string label,
        string placeholder,
        bool enableUnidentifiedState,
        bool? defaultValue
    ) : base(
        fieldId,
        label,
        placeholder
    ) => (this.EnableUnidentifiedState, this.DefaultValue) = (enableUnidentifiedState, defaultValue);


    /// <summary>
    /// Determines whether the checkbox shows a third state indicating that
    /// the value is not yet identified. Users cannot select this stat but
    /// it can be used for example to express that the checkbox has not
    /// yet been shown to the user and thus no value could be selected
    /// for it.
    /// </summary>
    public bool EnableUnidentifiedState { get; }

    /// <summary>
    /// Determines the default value for this checkbox: Checked (<c>true</c>),
    /// not checked (<c>false</c>) or unidentified state (as configured by 
    /// <see cref="EnableUnidentifiedState"/> (<c>null</c>).
    /// </summary>
    public bool? DefaultValue { get; } = false;


    /// <summary>
    /// All copied members are value types, so the copy is fully independent.
    /// </summary>
    private CheckboxField( CheckboxField other ) 
        : base( other ) 
            => (this.EnableUnidentifiedState, this.DefaultValue) = (other.EnableUnidentifiedState, other.DefaultValue);
    

    /// <inheritdoc />
    public override CheckboxField DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object? obj ) 
        => this.Equals( obj as CheckboxField );


    /// <inheritdoc />
    public override bool Equals( Field other ) 
        => this.Equals( other as CheckboxField );


    /// <inheritdoc />
    public bool Equals( CheckboxField? other ) 
        => base.Equals( other ) 
           && this.EnableUnidentifiedState == other.EnableUnidentifiedState 
           && this.DefaultValue == other.DefaultValue;

    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( this.FieldId, this.Label, this.Placeholder, this.EnableUnidentifiedState, this.DefaultValue );


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( CheckboxField? left, CheckboxField? right )
        => EqualityComparer<CheckboxField>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( CheckboxField? left, CheckboxField? right )
        => !( left == right );

    #endregion
}
