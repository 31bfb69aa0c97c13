/*
 * Checks what the constructors reject. Empty member lists throw ArgumentException, and null
 * operands and patterns throw ArgumentNullException. Email and Phone instead take a null pattern
 * as their default one.
 */
using Welvevex.Matchreporting.Forms.FieldSets;
using Welvevex.Matchreporting.Forms.Fields;
using Welvevex.Matchreporting.Forms.Predicates;
using Welvevex.Matchreporting.Forms.Rules;

namespace Welvevex.Matchreporting.Forms.Tests;

public class DefineFormTests
{
    static readonly Guid Id = Guid.NewGuid();

    [Fact]
    public void Constructors_reject_a_part_without_its_members()
    {
        Assert.Throws<ArgumentException>(() => new Form([]));
        Assert.Throws<ArgumentException>(() => new Section(Id, "Players", "", []));
        // The fields and both rule lists are all empty here, so this line does not show which of
        // them alone is rejected.
        Assert.Throws<ArgumentException>(() => new Question(Id, "Text", "", false, 0, default, new SimpleFieldSet(), [], [], []));
        // A rule must name at least one field, even when its predicate ignores answers.
        Assert.Throws<ArgumentException>(() => new InvisibilityRule([], new True()));
        Assert.Throws<ArgumentException>(() => new ValidationRule([], new True(), "Message"));
        Assert.Throws<ArgumentException>(() => new RadioField(Id, "Result", "", [], null));
        Assert.Throws<ArgumentException>(() => new SelectField(Id, "Position", "", true, [], null));
        // All and Any need at least one child predicate, while Not takes a single child and
        // rejects null.
        Assert.Throws<ArgumentException>(() => new All([]));
        Assert.Throws<ArgumentException>(() => new Any([]));
    }

    [Fact]
    public void Predicates_reject_a_null_operand_or_pattern()
    {
        Assert.Throws<ArgumentNullException>(() => new EqualsValue(Id, null!));
        Assert.Throws<ArgumentNullException>(() => new GreaterThanValue(Id, null!, false));
        Assert.Throws<ArgumentNullException>(() => new LesserThanValue(Id, null!, false));
        Assert.Throws<ArgumentNullException>(() => new RegularExpression(Id, null!));
        Assert.Throws<ArgumentNullException>(() => new Not(null!));
    }

    [Fact]
    public void Email_and_Phone_fall_back_to_their_default_pattern_on_null()
    {
        // The fallback is compared with the class's own constant, so the test holds whatever that
        // pattern is.
        Assert.Equal(Email.PATTERN_EMAIL, new Email(Id, null!).Pattern);
        Assert.Equal(Phone.PATTERN_PHONE, new Phone(Id, null!).Pattern);
    }
}
