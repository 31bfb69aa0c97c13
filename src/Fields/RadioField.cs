using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Fields;


/// <summary>
/// A single-choice field whose options must contain at least one entry.
/// </summary>
public sealed class RadioField : Field, IEquatable<RadioField>
{
    /// <inheritdoc />
    // ReSharper disable once ConvertToPrimaryConstructor
    [JsonConstructor]
    public RadioField(
        Guid fieldId,
        string label,
        string placeholder,
        IEnumerable<FieldOption> options,
        string? defaultValue
    ) : base( fieldId, label, placeholder )
    {
        // options is enumerated here and again by Any, so a lazy sequence is evaluated more than
        // once.
        this.Options = options ?? throw new ArgumentNullException(nameof(options));
        // The constructor does not check that DefaultValue matches the Value of one of the
        // options.
        if( !options.Any() ) throw new ArgumentException("options may not be empty.");
        // Null means no option is preselected.
        this.DefaultValue = defaultValue;
    }

    /// <summary>
    /// The options are deep-copied into a new list. Equals uses SequenceEqual, so option order
    /// matters and a copy equals its source.
    /// </summary>
    private RadioField( RadioField other ) 
        : base( other ) 
        => ( this.Options, this.DefaultValue ) = ( other.Options.Select( p => p.DeepCopy() ).ToList(), other.DefaultValue );


    /// <summary>
    /// The options that the user can choose from this radio box.
    /// </summary>
    public IEnumerable<FieldOption> Options { get; }


    /// <summary>
    /// The default selected option from <see cref="Options"/> or <c>null</c>
    /// if no option should be pre-selected. 
    /// </summary>
    public string? DefaultValue { get; }


    /// <inheritdoc />
    public override RadioField DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object? obj ) 
        => this.Equals( obj as RadioField );


    /// <inheritdoc />
    public override bool Equals( Field other ) 
        => this.Equals( other as RadioField );


    /// <inheritdoc />
    public bool Equals( RadioField? other ) 
        => base.Equals( other )
           && this.Options.SequenceEqual( other.Options )
           && this.DefaultValue == other.DefaultValue;

    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( this.FieldId, this.Label, this.Placeholder, this.Options.Aggregate( 0, HashCode.Combine ), this.DefaultValue );


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( RadioField? left, RadioField? right )
        => EqualityComparer<RadioField>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( RadioField? left, RadioField? right )
        => !( left == right );

    #endregion
}
