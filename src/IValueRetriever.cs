/*
 * Supplies a field's current value by id for rule evaluation.
 */
namespace Welvevex.Matchreporting.Forms;

public interface IValueRetriever
{
    object? Retrieve(Guid fieldId);
}
