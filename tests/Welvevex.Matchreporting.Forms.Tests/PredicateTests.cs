/*
 * Evaluates predicates against a single answer. It covers constants and combinators, ordered
 * comparisons across numbers, dates and time spans, equality with single and list answers,
 * emptiness, and string pattern matches.
 */
using Welvevex.Matchreporting.Forms.Predicates;

namespace Welvevex.Matchreporting.Forms.Tests;

public class PredicateTests
{
    static readonly Guid Id = Guid.NewGuid();

    /// <summary>
    /// The answer is stored under Id only, and every predicate here reads that same field.
    /// </summary>
    static bool IsTrue(Predicate predicate, object? answer) => predicate.IsTrue(new Answers { [Id] = answer });

    [Fact]
    public void A_rule_over_answers_evaluates_through_its_children()
    {
        // For "Nobody" both children of All are true, so Not gives false. Any other non-empty name
        // makes EqualsValue false and the rule true.
        var rule = new Not(new All([new EqualsValue(Id, "Nobody"), new NonEmpty(Id)]));
        Assert.False(IsTrue(rule, "Nobody"));
        Assert.True(IsTrue(rule, "Anna"));
    }

    [Fact]
    public void Constant_and_combining_predicates()
    {
        // True and False ignore the answer, so null is enough here.
        Assert.True(IsTrue(new True(), null));
        Assert.False(IsTrue(new False(), null));
        Assert.False(IsTrue(new Not(new True()), null));
        Assert.False(IsTrue(new All([new True(), new False()]), null));
        Assert.True(IsTrue(new All([new True(), new True()]), null));
        Assert.True(IsTrue(new Any([new False(), new True()]), null));
        Assert.False(IsTrue(new Any([new False(), new False()]), null));
    }

    /// <summary>
    /// An int and a decimal compare by value, so 5 exceeds 4.5. A string answer, a long answer, a
    /// null answer, or a date against a time span makes both comparisons false, even when
    /// inclusive.
    /// </summary>
    public static TheoryData<object?, object, bool, bool, bool> Comparisons => new()
    {
        // answer, operand, inclusive, GreaterThanValue, LesserThanValue
        { 5, 5, true, true, true },
        { 5, 5, false, false, false },
        { 5, 4.5m, false, true, false },
        { 4.5m, 5, false, false, true },
        { 4.5m, 4.5m, true, true, true },
        { new DateTime(2026, 5, 2), new DateTime(2026, 5, 1), false, true, false },
        { TimeSpan.FromMinutes(90), TimeSpan.FromMinutes(90), true, true, true },
        { TimeSpan.FromMinutes(45), TimeSpan.FromMinutes(90), false, false, true },
        { 5, "4", true, false, false },
        { "5", 4, true, false, false },
        { new DateTime(2026, 5, 2), TimeSpan.FromMinutes(90), true, false, false },
        { 5L, 4, true, false, false },
        { null, 4, true, false, false },
    };

    /// <summary>
    /// Each row checks both comparison classes with the same answer, operand and inclusive flag.
    /// </summary>
    [Theory, MemberData(nameof(Comparisons))]
    public void GreaterThanValue_and_LesserThanValue_compare_numbers_dates_and_times(object? answer, object operand, bool inclusive, bool greater, bool lesser)
    {
        Assert.Equal(greater, IsTrue(new GreaterThanValue(Id, operand, inclusive), answer));
        Assert.Equal(lesser, IsTrue(new LesserThanValue(Id, operand, inclusive), answer));
    }

    /// <summary>
    /// 3 and 3m are not equal, so no numeric conversion happens here. A list answer equals a single
    /// operand only when it has exactly one element, and two lists must match in order.
    /// </summary>
    public static TheoryData<object?, object, bool> Equalities => new()
    {
        { "keeper", "keeper", true },
        { "keeper", "outfield", false },
        { 3, 3m, false },
        { new List<object> { "keeper" }, "keeper", true },
        { new List<object> { "keeper", "outfield" }, "keeper", false },
        { new List<object> { "keeper", "outfield" }, new List<object> { "keeper", "outfield" }, true },
        { new List<object> { "keeper", "outfield" }, new List<object> { "outfield", "keeper" }, false },
        { null, "keeper", false },
    };

    [Theory, MemberData(nameof(Equalities))]
    public void EqualsValue_matches_single_and_list_answers(object? answer, object operand, bool expected)
    {
        Assert.Equal(expected, IsTrue(new EqualsValue(Id, operand), answer));
    }

    /// <summary>
    /// Whitespace, null and empty lists of any element type count as empty; the number 0 does not.
    /// </summary>
    public static TheoryData<object?, bool> Emptiness => new()
    {
        { "Anna", true },
        { " \t", false },
        { new List<object>(), false },
        { new List<object> { "keeper" }, true },
        { new List<int>(), false },
        { 0, true },
        { null, false },
    };

    [Theory, MemberData(nameof(Emptiness))]
    public void NonEmpty_treats_whitespace_and_an_empty_list_as_empty(object? answer, bool expected)
    {
        Assert.Equal(expected, IsTrue(new NonEmpty(Id), answer));
    }

    [Fact]
    public void Email_Phone_and_RegularExpression_match_only_strings()
    {
        Predicate[] patterns = [new Email(Id), new Phone(Id), new RegularExpression(Id, @"^\d+$")];
        Assert.True(IsTrue(patterns[0], "anna@example.org"));
        Assert.False(IsTrue(patterns[0], "anna@example"));
        Assert.True(IsTrue(patterns[1], "030 123 4567"));
        Assert.False(IsTrue(patterns[1], "12"));
        Assert.True(IsTrue(patterns[2], "0301234567"));
        Assert.False(IsTrue(patterns[2], "030a"));
        // A number, even one made only of digits, never matches a pattern, and neither does null;
        // only string answers are tested against the pattern.
        Assert.All(patterns, pattern => Assert.False(IsTrue(pattern, 301234567)));
        Assert.All(patterns, pattern => Assert.False(IsTrue(pattern, null)));
    }
}
