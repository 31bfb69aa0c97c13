using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Predicates;

/// <summary>
/// Predicate that is true if the field referenced via <see cref="FieldId"/> is not empty.
/// </summary>
public class NonEmpty : Predicate, IEquatable<NonEmpty>
{
    /// <summary>
    /// System.Text.Json binds JSON properties to these parameters by name, so renaming a parameter
    /// changes the expected JSON shape.
    /// </summary>
    [JsonConstructor]
    public NonEmpty( Guid fieldId )
    {
        // Any Guid is accepted, including Guid.Empty; an unknown id only matters when IsTrue asks
        // the retriever for it.
        this.FieldId  = fieldId;
    }
    
    /// <summary>
    /// The copy constructor is private, so DeepCopy is the only way for callers to clone.
    /// </summary>
    private NonEmpty( NonEmpty other ) 
        : base( other ) 
        => this.FieldId = other.FieldId;
        
    
    /// <summary>
    /// The id of the field whose value is checked if it is blank or not.
    /// </summary>
    public Guid FieldId { get; }

    /// <inheritdoc />
    public override NonEmpty DeepCopy() 
        => new NonEmpty( this );


    /// <inheritdoc />
    public override bool Equals( object obj )
        => this.Equals( obj as NonEmpty );


    /// <inheritdoc />
    public override bool Equals( Predicate other ) 
        => this.Equals( other as NonEmpty );

    /// <inheritdoc />
    public bool Equals( NonEmpty? other ) 
        => base.Equals( other ) && this.FieldId.Equals( other.FieldId );


    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( nameof( NonEmpty ), this.FieldId );


    /// <summary>
    /// Returns <c>true</c> if the value retrieved from the given value retriever is not empty.
    /// Returns <c>false</c> if there's no value available, for example because it is not set.
    /// </summary>
    public override bool IsTrue( IValueRetriever vr )
    {
        // The order of the switch arms matters: a string is itself IEnumerable<char>, but it is
        // caught by the first arm, so a whitespace-only string counts as empty.
        var  value = vr.Retrieve( this.FieldId );
        
        // Any other sequence, including a list of value types such as List<int>, counts as empty
        // when it has no items.
        return value switch
        {
            string s => !String.IsNullOrWhiteSpace( s ),
            System.Collections.IEnumerable e => e.Cast<object>().Any(),
            _ => value is not null
        };
    }


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( NonEmpty? left, NonEmpty? right )
        => EqualityComparer<NonEmpty>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( NonEmpty? left, NonEmpty? right )
        => !( left == right );

    #endregion
}
