namespace Welvevex.Matchreporting.Core.Enums;

/// <summary>
/// The matches whose previous answers a question shows; no member is named by the form model.
/// </summary>
public enum TargetMatch
{
}
