using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Welvevex.Matchreporting.Forms.Predicates;

/// <summary>
/// Predicate that is true only when the field's value is a string matching Pattern; null or any
/// non-string value gives false.
/// </summary>
public class Phone : Predicate, IEquatable<Phone>
{
    /// <summary>
    /// The default <see cref="Phone"/> validation pattern, derived
    /// from https://stackoverflow.com/questions/4338267/validate-phone-number-with-javascript
    /// </summary>
    public const string PATTERN_PHONE = @"^[\+]?[(]?[0-9]{2,3}[)]?[-\s\.]?[0-9]{3,4}[-\s\.]?[0-9]{3,10}$";

    /// <summary>
    /// Returns a new instance of the <see cref="Phone"/> class.
    /// </summary>
    /// <param name="fieldId">The field id of the field for which's value to check.</param>
    /// <param name="pattern">A custom Regex pattern for determining whether the value is a Phone number.
    /// If it is not populated, defaults to <see cref="Phone.PATTERN_PHONE"/>.</param>
    [JsonConstructor]
    public Phone( Guid fieldId, string pattern = PATTERN_PHONE )
    {
        this.FieldId = fieldId;
        // JSON deserialization can pass an explicit null, which the default parameter value does
        // not cover, so null falls back to the default pattern here.
        this.Pattern = pattern ?? PATTERN_PHONE;
    }

    
    private Phone( Phone other )
        : base( other )
    {
        this.FieldId = other.FieldId;
        // Strings are immutable, so sharing the reference is enough for a deep copy.
        this.Pattern = other.Pattern;
    }
    

    /// <summary>
    /// The id of the field whose value is checked.
    /// </summary>
    public Guid FieldId { get; }
    
    /// <summary>
    /// The regex used for matching; it is never null after construction.
    /// </summary>
    public string Pattern { get; }


    /// <inheritdoc />
    public override Phone DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object obj )
        => this.Equals( obj as Phone );


    /// <inheritdoc />
    public override bool Equals( Predicate other )
        => this.Equals( other as Phone );


    /// <inheritdoc />
    public bool Equals( Phone? other )
        => base.Equals( other )
           && this.FieldId == other.FieldId
           && this.Pattern == other.Pattern;


    /// <inheritdoc />
    public override int GetHashCode() => HashCode.Combine( nameof(Phone), FieldId, Pattern );

    /// <inheritdoc />
    public override bool IsTrue(IValueRetriever vr)
    {
        // The pattern is interpreted on every call, so an invalid pattern throws only here and not
        // at construction.
        var value = vr.Retrieve(this.FieldId);
        // With the default pattern, "+49 (030) 1234567" fails because the parentheses cannot
        // surround an area code of more than three digits, while "030 123 4567" matches.
        return value switch
        {
            null => false,
            string s => Regex.IsMatch(s, this.Pattern),
            _ => false
        };
    }


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==(Phone? left, Phone? right)
        => EqualityComparer<Phone>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=(Phone? left, Phone? right)
        => !( left == right );

    #endregion
}
