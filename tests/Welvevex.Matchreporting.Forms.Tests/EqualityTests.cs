/*
 * Checks value equality and hashing across the form model. Separately built forms compare equal,
 * order within lists counts, the two field set kinds never match each other, and a select field's
 * null and empty defaults count as the same.
 */
using Welvevex.Matchreporting.Forms.FieldSets;
using Welvevex.Matchreporting.Forms.Fields;
using Welvevex.Matchreporting.Forms.Predicates;

namespace Welvevex.Matchreporting.Forms.Tests;

public class EqualityTests
{
    [Fact]
    public void Forms_built_alike_are_equal_and_differ_by_one_detail()
    {
        Assert.True(Sample.NewForm().Equals(Sample.NewForm()));
        // A HashSet lookup succeeds only if equal objects also hash alike.
        Assert.Contains(Sample.NewForm(), new HashSet<Form> { Sample.NewForm() });
        Assert.Contains(new Any([new True()]), new HashSet<Predicate> { new Any([new True()]) });
        var fields = Sample.Fields();
        // Only the fourth TextField argument changes, from 1 to 2, and that alone makes the
        // questions differ.
        fields[0] = new TextField(Sample.Name, "Name", "Full name", 2, "", "");
        Assert.False(Sample.NewQuestion(fields).Equals(Sample.NewQuestion()));
    }

    [Fact]
    public void The_order_of_sections_fields_and_rules_matters()
    {
        // The two sections differ only by id, so swapping them is the sole change.
        Assert.False(new Form([Sample.NewSection(Guid.Empty), Sample.NewSection(Guid.AllBitsSet)])
            .Equals(new Form([Sample.NewSection(Guid.AllBitsSet), Sample.NewSection(Guid.Empty)])));
        Assert.False(Sample.NewQuestion(Sample.Fields().AsEnumerable().Reverse()).Equals(Sample.NewQuestion()));
        Assert.False(Sample.NewQuestion(validationRules: Sample.ValidationRules().AsEnumerable().Reverse()).Equals(Sample.NewQuestion()));
    }

    [Fact]
    public void A_TableFieldSet_never_equals_a_SimpleFieldSet()
    {
        FieldSet table = new TableFieldSet(null, null), simple = new SimpleFieldSet();
        Assert.False(table.Equals(simple));
        Assert.False(simple.Equals(table));
        Assert.True(simple.Equals(new SimpleFieldSet()));
        // Two table field sets whose first values differ are unequal.
        Assert.False(table.Equals(new TableFieldSet(1, null)));
    }

    [Fact]
    public void SelectField_null_and_empty_DefaultValues_compare_and_hash_equal()
    {
        FieldOption[] options = [new("keeper", "Goalkeeper", null)];
        var withNull = new SelectField(Sample.Position, "Position", "", true, options, null);
        Assert.True(withNull.Equals(new SelectField(Sample.Position, "Position", "", true, options, [])));
        Assert.Equal(withNull.GetHashCode(), new SelectField(Sample.Position, "Position", "", true, options, []).GetHashCode());
        // A non-empty default list still counts, so it breaks equality with the null default.
        Assert.False(withNull.Equals(new SelectField(Sample.Position, "Position", "", true, options, ["keeper"])));
    }
}
