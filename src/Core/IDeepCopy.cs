namespace Welvevex.Matchreporting.Core.Contracts;

/// <summary>
/// A type whose instances can copy themselves, sharing no mutable part with the copy.
/// </summary>
public interface IDeepCopy<T>
{
    T DeepCopy();
}
