/*
 * Checks that Form.DeepCopy yields an equal form in which every object, down to field options and
 * nested predicates, is a new instance with the same hash code. Parts walks a form in a fixed
 * order, so the lists taken from the original and from the copy line up by position.
 */
using Welvevex.Matchreporting.Forms.Fields;
using Welvevex.Matchreporting.Forms.Predicates;

namespace Welvevex.Matchreporting.Forms.Tests;

public class DeepCopyTests
{
    [Fact]
    public void A_copy_equals_its_form_and_shares_no_part_with_it()
    {
        var form = Sample.NewForm();
        var copy = form.DeepCopy();

        Assert.True(copy.Equals(form));
        var parts = Parts(form).ToList();
        var copiedParts = Parts(copy).ToList();
        Assert.Equal(parts.Count, copiedParts.Count);
        // NotSame on each pair means the copy shares no section, question, field set, field,
        // option, rule or predicate with its source.
        Assert.All(parts.Zip(copiedParts), pair => Assert.NotSame(pair.First, pair.Second));
        Assert.All(parts.Zip(copiedParts), pair => Assert.Equal(pair.First.GetHashCode(), pair.Second.GetHashCode()));
    }

    [Fact]
    public void A_FileField_copy_equals_its_source_but_not_a_field_with_other_mime_types()
    {
        var field = new FileField(Sample.Photo, "Photo", "", null, 1024, 2048, ["image/png"]);
        Assert.True(field.DeepCopy().Equals(field));
        // Equality compares the MIME type lists, so adding one type makes the two fields differ.
        Assert.False(field.Equals(new FileField(Sample.Photo, "Photo", "", null, 1024, 2048, ["image/png", "image/jpeg"])));
    }

    static IEnumerable<object> Parts(Form form) =>
        form.Sections.SelectMany(section => new object[] { section }
            .Concat(section.Questions.SelectMany(question => new object[] { question, question.FieldSet }
                .Concat(question.Fields.SelectMany(field => new object[] { field }.Concat(Options(field))))
                .Concat(question.InvisibilityRules.SelectMany(rule => new object[] { rule }.Concat(Predicates(rule.InvisibleWhen))))
                .Concat(question.ValidationRules.SelectMany(rule => new object[] { rule }.Concat(Predicates(rule.ValidWhen)))))));

    /// <summary>
    /// A toggle yields its on and off options, and fields without options yield nothing.
    /// </summary>
    static IEnumerable<object> Options(Field field) => field switch
    {
        RadioField radio => radio.Options,
        SelectField select => select.Options,
        ToggleField toggle => [toggle.ToggleOn, toggle.ToggleOff],
        _ => [],
    };

    /// <summary>
    /// Pre-order: the predicate itself comes first, then its children, recursing through Not, All
    /// and Any.
    /// </summary>
    static IEnumerable<Predicate> Predicates(Predicate predicate) => new[] { predicate }.Concat(predicate switch
    {
        Not not => Predicates(not.Predicate),
        All all => all.Predicates.SelectMany(Predicates),
        Any any => any.Predicates.SelectMany(Predicates),
        _ => [],
    });
}
