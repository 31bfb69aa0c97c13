using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Predicates;

/// <summary>
/// Predicate that is always true, whatever the entered values.
/// </summary>
public class True : Predicate, IEquatable<True>
{
    /// <summary>
    /// The class has no state, so every instance equals every other instance.
    /// </summary>
    [JsonConstructor]
    public True()
    {
    }


    /// <summary>
    /// Exists only so that DeepCopy returns a new instance, in line with the other predicates.
    /// </summary>
    private True( True other )
        : base( other )
    {
    }

    /// <inheritdoc />
    public override True DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object obj )
        => this.Equals( obj as True );


    /// <inheritdoc />
    public override bool Equals( Predicate other ) 
        => this.Equals( other as True );

    /// <inheritdoc />
    public bool Equals( True? other )
        => base.Equals( other );


    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( nameof( True ) );


    /// <inheritdoc />
    public override bool IsTrue( IValueRetriever vr ) 
        => true;



    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( True? left, True? right )
        => EqualityComparer<True>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( True? left, True? right )
        => !( left == right );

    #endregion
}
