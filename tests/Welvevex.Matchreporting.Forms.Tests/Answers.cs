namespace Welvevex.Matchreporting.Forms.Tests;

/// <summary>
/// The tests' answers: the value entered for each field, by field id.
/// </summary>
class Answers : Dictionary<Guid, object?>, IValueRetriever
{
    public object? Retrieve(Guid fieldId) => this.GetValueOrDefault(fieldId);
}
