/*
 * Field set kind with no state of its own: DeepCopy returns a new empty instance, and any two
 * instances compare equal and share one hash built from the type name.
 */
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.FieldSets;

public class SimpleFieldSet : FieldSet, IEquatable<SimpleFieldSet>
{
    [JsonConstructor]
    public SimpleFieldSet()
    {
    }

    /// <summary>
    /// Copy constructor behind DeepCopy; there is nothing beyond the base to carry over.
    /// </summary>
    public SimpleFieldSet( SimpleFieldSet other ) 
        : base( other )
    {
    }

    /// <inheritdoc />
    public override SimpleFieldSet DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object? other ) 
        => this.Equals( other as SimpleFieldSet );


    /// <inheritdoc />
    public override bool Equals( FieldSet? other ) 
        => this.Equals( other as SimpleFieldSet );


    /// <inheritdoc />
    public bool Equals( SimpleFieldSet? other ) 
        => base.Equals( other );


    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( this.GetType().Name );
}
