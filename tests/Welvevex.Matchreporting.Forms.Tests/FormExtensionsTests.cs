/*
 * Checks the Validate, IsValid and IsFieldVisible extensions on the sample question, both over the
 * whole question and for a single field id.
 */
using Welvevex.Matchreporting.Forms.Extensions;

namespace Welvevex.Matchreporting.Forms.Tests;

public class FormExtensionsTests
{
    [Fact]
    public void Validate_lists_the_messages_of_the_failing_rules()
    {
        var question = Sample.NewQuestion();
        Assert.Empty(question.Validate(Sample.Good()));
        Assert.True(question.IsValid(Sample.Good()));
        // Messages come in rule order. The fourth rule passes because the name is not "Nobody", so
        // its All is false and the Not is true.
        Assert.Equal(["The name is required.", "Goals may not be negative.", "The date must be before 2030."], question.Validate(Sample.Bad()));
        Assert.False(question.IsValid(Sample.Bad()));
    }

    [Fact]
    public void Validating_one_field_counts_only_the_rules_that_name_it()
    {
        var question = Sample.NewQuestion();
        var answers = Sample.Good();
        // With the name "Nobody" and two goals the fourth rule fails, and because it names Goals
        // it counts for that field.
        answers[Sample.Name] = "Nobody";
        Assert.Equal(["Nobody scores."], question.Validate(Sample.Goals, answers));
        Assert.False(question.IsValid(Sample.Goals, answers));
        Assert.Equal(["The date must be before 2030."], question.Validate(Sample.Date, Sample.Bad()));
        // No rule names Rating, so it is valid even with the bad answers.
        Assert.True(question.IsValid(Sample.Rating, Sample.Bad()));
        Assert.Empty(question.Validate(Sample.Rating, Sample.Bad()));
    }

    [Fact]
    public void A_field_is_hidden_while_a_rule_naming_it_fires()
    {
        var question = Sample.NewQuestion();
        Assert.True(question.IsFieldVisible(Sample.Goals, Sample.Good()));
        Assert.False(question.IsFieldVisible(Sample.Goals, Sample.Bad()));
        Assert.True(question.IsFieldVisible(Sample.Name, Sample.Bad()));
    }
}
