/*
 * Checks a question's validation and invisibility rules against field values read through
 * IValueRetriever. The field-scoped overloads first keep only the rules that list the given id,
 * then test each kept rule's condition.
 */
using Welvevex.Matchreporting.Forms.FieldSets;
using Welvevex.Matchreporting.Forms.Rules;

namespace Welvevex.Matchreporting.Forms.Extensions;

public static class FormExtensions
{
    /// <summary>
    /// The result is a deferred query, so rules run only when it is enumerated, against the values
    /// at that moment.
    /// </summary>
    public static IEnumerable<string> Validate(this Question @this, IValueRetriever vr)
    {
        return @this.ValidationRules
            .Where(rule => !rule.ValidWhen.IsTrue(vr))
            .Select(rule => rule.ErrorMessage);
    }

    public static bool IsValid(this Question @this, IValueRetriever vr)
    {
        return @this.ValidationRules.All(rule => rule.ValidWhen.IsTrue(vr));
    }

    public static IEnumerable<string> Validate(this Question @this, Guid fieldId, IValueRetriever vr)
    {
        return @this.ValidationRules
            .Where(rule => rule.InvalidFields.Any(field => field == fieldId))
            .Where(rule => !rule.ValidWhen.IsTrue(vr))
            .Select(rule => rule.ErrorMessage);
    }

    /// <summary>
    /// A field that no rule lists counts as valid, because All over an empty sequence is true.
    /// </summary>
    public static bool IsValid(this Question @this, Guid fieldId, IValueRetriever vr)
    {
        return @this.ValidationRules
            .Where(rule => rule.InvalidFields.Any(field => field == fieldId))
            .All(rule => rule.ValidWhen.IsTrue(vr));
    }

    /// <summary>
    /// A field stays visible unless a rule naming it has a true condition, so a field with no
    /// matching rules is visible.
    /// </summary>
    public static bool IsFieldVisible(this Question @this, Guid fieldId, IValueRetriever vr)
    {
        return
            !@this.InvisibilityRules
            .Where(rule => rule.InvisibleFields.Any(field => field == fieldId))
            .Any(rule => rule.InvisibleWhen.IsTrue(vr));
    }
}

static class PredicateExtensions
{
    /// <summary>
    /// Only int and decimal count here, so long, double or null give false.
    /// </summary>
    public static bool IsNumeric(this object? @this)
    {
        return
            @this is int
            || @this is decimal;
    }
    public static bool IsDate(this object? @this)
    {
        return
            @this is DateTime;
    }
    public static bool IsTime(this object? @this)
    {
        return
            @this is TimeSpan;
    }
    /// <summary>
    /// Covariance lets a List&lt;string&gt; match, but a List&lt;int&gt; or a string does not.
    /// </summary>
    public static bool IsList(this object? @this)
    {
        return
            @this is IEnumerable<object>;
    }
}
