using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Welvevex.Matchreporting.Forms.Predicates;

/// <summary>
/// Predicate to compare the value retrieved form a <see cref="IValueRetriever"/> against
/// a given Regex pattern.
/// </summary>
public class RegularExpression : Predicate, IEquatable<RegularExpression>
{
    /// <summary>
    /// Pattern is required; unlike Phone, there is no default, so null throws.
    /// </summary>
    [JsonConstructor]
    public RegularExpression( Guid fieldId, string pattern )
    {
        this.FieldId = fieldId;
        // The pattern is not compiled or checked here, so a malformed pattern only fails when
        // IsTrue runs.
        this.Pattern = pattern ?? throw new ArgumentNullException(nameof(pattern));
    }


    /// <summary>
    /// Both members are immutable, so copying them by value is a full deep copy.
    /// </summary>
    private RegularExpression( RegularExpression other )
        : base( other ) 
        => ( this.FieldId, this.Pattern ) = ( other.FieldId, other.Pattern );


    /// <summary>
    /// The id of the field for which's value to check.
    /// </summary>
    public Guid FieldId { get; }

    /// <summary>
    /// The pattern to match the value against.
    /// </summary>
    public string Pattern { get; }


    /// <inheritdoc />
    public override RegularExpression DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object obj )
        => this.Equals( obj as RegularExpression );


    /// <inheritdoc />
    public override bool Equals( Predicate other ) 
        => this.Equals( other as RegularExpression );


    /// <inheritdoc />
    public bool Equals( RegularExpression? other )
        => base.Equals( other )
           && this.FieldId == other.FieldId
           && this.Pattern == other.Pattern;


    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( nameof( RegularExpression ), this.FieldId, this.Pattern );


    /// <inheritdoc />
    public override bool IsTrue( IValueRetriever vr )
    {
        // Non-string values such as numbers or dates never match, even if their text form would.
        var value = vr.Retrieve(this.FieldId);
        // Regex.IsMatch looks for a match anywhere in the string unless the pattern is anchored
        // with ^ and $.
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
    public static bool operator ==( RegularExpression? left, RegularExpression? right )
        => EqualityComparer<RegularExpression>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( RegularExpression? left, RegularExpression? right )
        => !( left == right );

    #endregion
}
