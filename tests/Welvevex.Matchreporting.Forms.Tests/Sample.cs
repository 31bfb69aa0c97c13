/*
 * Builds fresh test objects around one fixed set of field ids, so forms, answers and rules from
 * separate calls line up and compare equal. Good answers pass every validation rule and keep the
 * goal count visible. Bad answers break the first three rules and hide the goal count by choosing
 * the goalkeeper. NewQuestion lets a test swap in its own fields or validation rules.
 */
using Welvevex.Matchreporting.Forms.FieldSets;
using Welvevex.Matchreporting.Forms.Fields;
using Welvevex.Matchreporting.Forms.Predicates;
using Welvevex.Matchreporting.Forms.Rules;

namespace Welvevex.Matchreporting.Forms.Tests;

/// <summary>
/// A form with one field of each kind and rules over them; each call builds new objects.
/// </summary>
static class Sample
{
    /// <summary>
    /// These ids are created once per run, and every builder uses the same ones, which is what lets
    /// two calls produce equal objects.
    /// </summary>
    public static readonly Guid Name = Guid.NewGuid(), Goals = Guid.NewGuid(), Rating = Guid.NewGuid(),
        Date = Guid.NewGuid(), Kickoff = Guid.NewGuid(), Played = Guid.NewGuid(), Venue = Guid.NewGuid(),
        Result = Guid.NewGuid(), Position = Guid.NewGuid(), Photo = Guid.NewGuid();

    /// <summary>
    /// Fields left out, such as Rating, read as null.
    /// </summary>
    public static Answers Good() => new() { [Name] = "Anna Berg", [Goals] = 2, [Date] = new DateTime(2026, 5, 1), [Position] = new List<object> { "outfield" } };
    public static Answers Bad() => new() { [Name] = " ", [Goals] = -1, [Date] = new DateTime(2031, 1, 1), [Position] = new List<object> { "keeper" } };

    public static List<Field> Fields() =>
    [
        new TextField(Name, "Name", "Full name", 1, "", ""),
        new IntField(Goals, "Goals", "0", 0, 20, 1, null),
        new DecimalField(Rating, "Rating", "0.0", 0m, 10m, 0.5m, 5m),
        new DateField(Date, "Date", "dd.mm.yyyy", null),
        new TimeField(Kickoff, "Kick-off", "hh:mm", TimeSpan.FromHours(15)),
        new CheckboxField(Played, "Played", "", true, null),
        new ToggleField(Venue, "Venue", "", new FieldOption("home", "Home", "green"), new FieldOption("away", "Away", null), ""),
        new RadioField(Result, "Result", "", [new FieldOption("win", "Win", null), new FieldOption("loss", "Loss", null)], "win"),
        new SelectField(Position, "Position", "Choose", false, [new FieldOption("keeper", "Goalkeeper", null), new FieldOption("outfield", "Outfield", null)], null),
        new FileField(Photo, "Photo", "", 1, 10485760, 52428800, ["image/png", "image/jpeg"]),
    ];

    /// <summary>
    /// The fourth rule fails only when the name is "Nobody" and the goals exceed zero; the Not over
    /// All turns just that case into a failure.
    /// </summary>
    public static List<ValidationRule> ValidationRules() =>
    [
        new([Name], new NonEmpty(Name), "The name is required."),
        new([Goals], new GreaterThanValue(Goals, 0, true), "Goals may not be negative."),
        new([Date], new LesserThanValue(Date, new DateTime(2030, 1, 1), false), "The date must be before 2030."),
        new([Name, Goals], new Not(new All([new EqualsValue(Name, "Nobody"), new GreaterThanValue(Goals, 0, false)])), "Nobody scores."),
    ];

    /// <summary>
    /// Null arguments fall back to fresh default lists, and every question gets the empty Guid as
    /// its id.
    /// </summary>
    public static Question NewQuestion(IEnumerable<Field>? fields = null, IEnumerable<ValidationRule>? validationRules = null) =>
        new(Guid.Empty, "Player of the match", "Who stood out?", true, 3, default, new TableFieldSet(1, 5), fields ?? Fields(),
            [new InvisibilityRule([Goals], new EqualsValue(Position, "keeper"))], validationRules ?? ValidationRules());

    public static Section NewSection(Guid sectionId) => new(sectionId, "Players", null!, [NewQuestion()]);

    /// <summary>
    /// Two sections that differ only by their id.
    /// </summary>
    public static Form NewForm() => new([NewSection(Guid.Empty), NewSection(Guid.AllBitsSet)]);
}
