/*
 * Builds one question with a name, goal count, position and photo field, a rule that hides the
 * goal count for a goalkeeper, and two validation rules, then wraps it in a one-section form. Each
 * answer set is run through whole-question and single-field validation and through the visibility
 * check. The form is then deep-copied and sent through a JSON round trip, and the loaded question
 * is validated again with the same answers to show that it behaves like the original.
 */
using System.Text.Json;
using Welvevex.Matchreporting.Forms;
using Welvevex.Matchreporting.Forms.Extensions;
using Welvevex.Matchreporting.Forms.FieldSets;
using Welvevex.Matchreporting.Forms.Fields;
using Welvevex.Matchreporting.Forms.Predicates;
using Welvevex.Matchreporting.Forms.Rules;

var nameId = Guid.NewGuid();
var goalsId = Guid.NewGuid();
var positionId = Guid.NewGuid();
var photoId = Guid.NewGuid();

var question = new Question(
    Guid.NewGuid(), "Player of the match", "Who stood out?", false, 0, default, new SimpleFieldSet(),
    [
        new TextField(nameId, "Name", "Full name", 1, "", ""),
        new IntField(goalsId, "Goals", "0", 0, null, 1, null),
        new SelectField(positionId, "Position", "Choose", false,
            [new FieldOption("keeper", "Goalkeeper", null), new FieldOption("outfield", "Outfield player", null)], null),
        new FileField(photoId, "Photo", "Team photo", 1, 10 * 1024 * 1024, 50 * 1024 * 1024, ["image/png", "image/jpeg"]),
    ],
    [new InvisibilityRule([goalsId], new EqualsValue(positionId, "keeper"))],
    [
        new ValidationRule([nameId], new NonEmpty(nameId), "The name is required."),
        new ValidationRule([goalsId], new GreaterThanValue(goalsId, 0, true), "Goals may not be negative."),
    ]);
var form = new Form([new Section(Guid.NewGuid(), "Players", "", [question])]);

// The position answer is a list even with one choice. EqualsValue counts a one-element list as
// equal to its single operand, so "keeper" here hides the goal count. The blank name and the
// negative goal count of the second set break both validation rules.
var answerSets = new (string Title, Dictionary<Guid, object?> Answers)[]
{
    ("Good answers", new() { [nameId] = "Anna Berg", [goalsId] = 2, [positionId] = new List<object> { "outfield" } }),
    ("Bad answers", new() { [nameId] = " ", [goalsId] = -1, [positionId] = new List<object> { "keeper" } }),
};

foreach (var (title, answers) in answerSets)
{
    var vr = new DictionaryValueRetriever(answers);
    Console.WriteLine($"{title}:");
    Console.WriteLine($"  Validate: [{string.Join(", ", question.Validate(vr))}]");
    Console.WriteLine($"  IsValid: {question.IsValid(vr)}");
    Console.WriteLine($"  IsValid(name): {question.IsValid(nameId, vr)}");
    Console.WriteLine($"  IsFieldVisible(goals): {question.IsFieldVisible(goalsId, vr)}");
}

Console.WriteLine($"DeepCopy equals: {form.DeepCopy().Equals(form)}");

// OperandJsonConverter reads the stored operands back as their own types, so the loaded rules
// still compare with an int 0 and the string "keeper".
var loaded = JsonSerializer.Deserialize<Form>(JsonSerializer.Serialize(form))!;
var loadedQuestion = loaded.Sections.Single().Questions.Single();
Console.WriteLine($"Loaded from JSON equals: {loaded.Equals(form)}");
foreach (var (title, answers) in answerSets)
{
    Console.WriteLine($"{title}, loaded form: Validate: [{string.Join(", ", loadedQuestion.Validate(new DictionaryValueRetriever(answers)))}]");
}

/// <summary>
/// The caller's store of answers: the value entered for each field, by field id.
/// </summary>
class DictionaryValueRetriever(Dictionary<Guid, object?> answers) : IValueRetriever
{
    /// <summary>
    /// Ids with no entry, such as the photo field here, yield null.
    /// </summary>
    public object? Retrieve(Guid fieldId) => answers.GetValueOrDefault(fieldId);
}
