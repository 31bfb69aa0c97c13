using Welvevex.Matchreporting.Core.Contracts;

namespace Welvevex.Matchreporting.Forms.Predicates;

/// <summary>
/// Base of all predicates; subclasses must provide deep copying, equality and evaluation against
/// entered values.
/// </summary>
public abstract class Predicate : IDeepCopy<Predicate>
{
    public Predicate()
    {
    }


    /// <summary>
    /// The base holds no state; this exists so subclass copy constructors have a base to chain to.
    /// </summary>
    protected Predicate( Predicate other )
    {
    }


    /// <summary>
    /// Evaluates the condition using the values supplied by the retriever.
    /// </summary>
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
