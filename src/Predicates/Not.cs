using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Predicates;

/// <summary>
/// Predicate that negates the given child <see cref="Predicate"/>, returning <c>true</c>
/// only when the child (<see cref="Predicate"/>) returns <c>false</c>.
/// </summary>
public class Not : Predicate, IEquatable<Not>
{
    /// <summary>
    /// A null child is rejected here, so IsTrue, Equals and DeepCopy can rely on Predicate being
    /// set.
    /// </summary>
    [JsonConstructor]
    public Not( Predicate predicate )
    {
        this.Predicate = predicate ?? throw new ArgumentNullException(nameof(predicate));
    }


    /// <summary>
    /// The child is deep-copied too, so a copy of the tree shares no predicate instances with the
    /// original.
    /// </summary>
    private Not( Not other )
        : base( other )
        => this.Predicate = other.Predicate.DeepCopy();
    

    /// <summary>
    /// The wrapped predicate; it can be any Predicate, including another Not.
    /// </summary>
    public Predicate Predicate { get; }

    /// <inheritdoc />
    public override Not DeepCopy() 
        => new( this );

    /// <inheritdoc />
    public override bool Equals( object obj )
        => this.Equals( obj as Not );

    /// <inheritdoc />
    public override bool Equals( Predicate other ) 
        => this.Equals( other as Not );

    /// <inheritdoc />
    public bool Equals( Not? other )
        => base.Equals( other ) && this.Predicate.Equals( other.Predicate );


    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( this.Predicate );


    /// <inheritdoc />
    public override bool IsTrue( IValueRetriever vr ) 
        => !this.Predicate.IsTrue( vr );



    #region Operators
    
    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( Not? left, Not? right )
        => EqualityComparer<Not>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( Not? left, Not? right )
        => !( left == right );

    #endregion
}
