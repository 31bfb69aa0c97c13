/*
 * Checks that a form survives a JSON round trip equal to the original and with the same validation
 * and visibility results. Also checks that each kind of predicate operand reads back as its
 * original type.
 */
using System.Text.Json;
using Welvevex.Matchreporting.Forms.Extensions;
using Welvevex.Matchreporting.Forms.Predicates;

namespace Welvevex.Matchreporting.Forms.Tests;

public class JsonTests
{
    [Fact]
    public void A_stored_form_loads_back_equal_and_evaluates_alike()
    {
        var form = Sample.NewForm();
        var loaded = JsonSerializer.Deserialize<Form>(JsonSerializer.Serialize(form))!;

        Assert.True(loaded.Equals(form));
        var question = form.Sections.First().Questions.Single();
        var loadedQuestion = loaded.Sections.First().Questions.Single();
        Assert.All(new[] { Sample.Good(), Sample.Bad() }, answers =>
        {
            Assert.Equal(question.Validate(answers), loadedQuestion.Validate(answers));
            Assert.Equal(question.IsFieldVisible(Sample.Goals, answers), loadedQuestion.IsFieldVisible(Sample.Goals, answers));
        });
    }

    public static TheoryData<object, Type> Operands => new()
    {
        { 5, typeof(int) },
        { 4.5m, typeof(decimal) },
        { true, typeof(bool) },
        { new DateTime(2026, 5, 1, 15, 30, 0), typeof(DateTime) },
        { TimeSpan.FromMinutes(90), typeof(TimeSpan) },
        { "5", typeof(string) },
        { new List<object> { "keeper", 5 }, typeof(List<object>) },
    };

    [Theory, MemberData(nameof(Operands))]
    public void An_operand_loads_back_as_the_type_it_was_stored_as(object operand, Type type)
    {
        // The predicate is serialized through the Predicate base type. Per OperandJsonConverter,
        // 4.5 fails TryGetInt32 and becomes a decimal, the TimeSpan's text contains a colon, "5"
        // stays a string because its token is a string, and list items are read one by one.
        var json = JsonSerializer.Serialize<Predicate>(new EqualsValue(Guid.Empty, operand));
        var value = Assert.IsType<EqualsValue>(JsonSerializer.Deserialize<Predicate>(json)).Value;
        Assert.IsType(type, value);
        Assert.Equal(operand, value);
    }
}
