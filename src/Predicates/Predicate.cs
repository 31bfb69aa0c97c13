/*
 * Abstract base for rules evaluated against form values: IsTrue receives an IValueRetriever, and
 * leaf predicates such as NonEmpty, Phone and RegularExpression look up one field's value by id.
 * The twelve registered subclasses serialize polymorphically under their class names. Combinators
 * such as Not hold child predicates and rely on DeepCopy and Equals to copy and compare whole
 * trees.
 */
using System.Text.Json.Serialization;
using Welvevex.Matchreporting.Core.Contracts;

namespace Welvevex.Matchreporting.Forms.Predicates;

[JsonDerivedType(typeof(All), nameof(All))]
[JsonDerivedType(typeof(Any), nameof(Any))]
[JsonDerivedType(typeof(Email), nameof(Email))]
[JsonDerivedType(typeof(EqualsValue), nameof(EqualsValue))]
[JsonDerivedType(typeof(False), nameof(False))]
[JsonDerivedType(typeof(GreaterThanValue), nameof(GreaterThanValue))]
[JsonDerivedType(typeof(LesserThanValue), nameof(LesserThanValue))]
[JsonDerivedType(typeof(NonEmpty), nameof(NonEmpty))]
[JsonDerivedType(typeof(Not), nameof(Not))]
[JsonDerivedType(typeof(Phone), nameof(Phone))]
[JsonDerivedType(typeof(RegularExpression), nameof(RegularExpression))]
[JsonDerivedType(typeof(True), nameof(True))]
public abstract class Predicate : IDeepCopy<Predicate>
{
    public Predicate()
    {
    }


    protected Predicate( Predicate other )
    {
    }


    public abstract bool IsTrue( IValueRetriever vr );


    /// <inheritdoc />
    public abstract Predicate DeepCopy();

    /// <inheritdoc />
    public abstract override bool Equals( object other );


    /// <inheritdoc />
    public virtual bool Equals( Predicate other ) 
        => other is not null;


    /// <inheritdoc />
    public abstract override int GetHashCode();
}
