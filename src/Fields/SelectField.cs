using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Fields;


/// <summary>
/// A choice field that allows one or several selections.
/// </summary>
public sealed class SelectField : Field, IEquatable<SelectField>
{
    /// <inheritdoc />
    // ReSharper disable once ConvertToPrimaryConstructor
    [JsonConstructor]
    public SelectField(
        Guid fieldId,
        string label,
        string placeholder,
        bool selectMultiple,
        IEnumerable<FieldOption> options,
        IEnumerable<string>? defaultValues
    ) : base( fieldId, label, placeholder ) 
    {
        // The constructor does not check that defaultValues has at most one entry when
        // SelectMultiple is false.
        this.SelectMultiple = selectMultiple;
        this.Options = options ?? throw new ArgumentNullException(nameof(options));
        // At least one option is required, just as in RadioField.
        if( !options.Any() ) throw new ArgumentException("options may not be empty.");
        // Null and an empty list compare as equal in Equals.
        this.DefaultValues = defaultValues;
    }


    /// <summary>
    /// The options are deep-copied; the DefaultValues sequence is shared rather than copied.
    /// </summary>
    private SelectField( SelectField other ) 
        : base( other ) 
        => (this.SelectMultiple, this.Options, this.DefaultValues) = 
            (other.SelectMultiple, other.Options.Select( p => p.DeepCopy() ).ToList(), other.DefaultValues);

    /// <summary>
    /// Whether or not users can select multiple options.
    /// </summary>
    public bool SelectMultiple { get; }

    /// <summary>
    /// The options that the user can choose from this select box.
    /// </summary>
    public IEnumerable<FieldOption> Options { get; }


    /// <summary>
    /// The default selected option(s) from <see cref="Options"/> or <c>null</c>
    /// if no option should be pre-selected. 
    /// </summary>
    public IEnumerable<string>? DefaultValues { get; }


    /// <inheritdoc />
    public override SelectField DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object? obj ) 
        => this.Equals( obj as SelectField );


    /// <inheritdoc />
    public override bool Equals( Field other ) 
        => this.Equals( other as SelectField );


    /// <inheritdoc />
    public bool Equals( SelectField? other ) 
        => base.Equals( other )
           && this.SelectMultiple == other.SelectMultiple
           && this.Options.SequenceEqual( other.Options )
           && (this.DefaultValues ?? Enumerable.Empty<string>()).SequenceEqual( other.DefaultValues ?? Enumerable.Empty<string>() );


    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( this.FieldId, this.Label, this.Placeholder, this.SelectMultiple,
            this.Options.Aggregate( 0, HashCode.Combine ), this.DefaultValues?.Aggregate( 0, HashCode.Combine ) ?? 0 );


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( SelectField? left, SelectField? right )
        => EqualityComparer<SelectField>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( SelectField? left, SelectField? right )
        => !( left == right );

    #endregion
}
