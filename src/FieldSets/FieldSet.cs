/*
 * Abstract root of the field set kinds, which System.Text.Json serializes polymorphically with
 * each subclass's name as its type discriminator.
 */
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.FieldSets;

[JsonDerivedType(typeof(SimpleFieldSet), nameof(SimpleFieldSet))]
[JsonDerivedType(typeof(TableFieldSet), nameof(TableFieldSet))]
public abstract class FieldSet : IEquatable<FieldSet>
{
    public FieldSet()
    {
    }


    protected FieldSet( FieldSet other )
    {
    }
    

    public abstract FieldSet DeepCopy();


    public abstract override bool Equals( object? other );


    /// <summary>
    /// Only rejects null; subclasses chain here first, then compare their own state.
    /// </summary>
    public virtual bool Equals( FieldSet? other ) 
        => other is not null;


    public abstract override int GetHashCode();
}
