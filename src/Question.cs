/*
 * Describes one question of a form: its identity and text, settings for showing earlier answers,
 * the field set, a non-empty list of fields, and rules for hiding and for validating fields.
 * Construction checks that the required parts are present. Deep copying rebuilds every nested
 * object through its own DeepCopy. Equality and hashing cover every member, with the three
 * collections compared element by element in order.
 */
using Welvevex.Matchreporting.Core.Enums;
using Welvevex.Matchreporting.Forms.FieldSets;
using Welvevex.Matchreporting.Forms.Fields;
using Welvevex.Matchreporting.Forms.Rules;
using Welvevex.Matchreporting.Core.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms
{
    public class Question : IDeepCopy<Question>, IEquatable<Question>
    {
        [JsonConstructor]
        public Question(Guid questionId, string text, string description, bool enableTeamRatingReview, int showNPreviousAnswers, TargetMatch previousAnswersTarget, FieldSet fieldSet, IEnumerable<Field> fields, IEnumerable<InvisibilityRule> invisibilityRules, IEnumerable<ValidationRule> validationRules)
        {
            QuestionId = questionId;
            Text = text ?? throw new ArgumentNullException(nameof(text));
            // Description alone is not checked, so it may be null, as its nullable property type
            // allows.
            Description = description;
            EnableTeamRatingReview = enableTeamRatingReview;
            ShowNPreviousAnswers = showNPreviousAnswers;
            PreviousAnswersTarget = previousAnswersTarget;
            FieldSet = fieldSet ?? throw new ArgumentNullException(nameof(fieldSet));
            Fields = fields ?? throw new ArgumentNullException(nameof(fields));
            // Fields must hold at least one entry, while either rule list may be empty but not
            // null.
            if (!Fields.Any()) throw new ArgumentException($"{nameof(fields)} may not be empty.");
            InvisibilityRules = invisibilityRules ?? throw new ArgumentNullException(nameof(invisibilityRules));
            ValidationRules = validationRules ?? throw new ArgumentNullException(nameof(validationRules));
        }

        private Question(Question other)
        {
            QuestionId = other.QuestionId;
            Text = other.Text;
            Description = other.Description;
            EnableTeamRatingReview = other.EnableTeamRatingReview;
            ShowNPreviousAnswers = other.ShowNPreviousAnswers;
            // Scalars and strings are carried over as they are; only the nested objects below are
            // copied deeply.
            PreviousAnswersTarget = other.PreviousAnswersTarget;
            // Each collection is materialised with ToList, so the copy owns fresh lists instead of
            // queries that would call DeepCopy anew on every enumeration.
            FieldSet = other.FieldSet.DeepCopy();
            Fields = other.Fields.Select(field => field.DeepCopy()).ToList();
            InvisibilityRules = other.InvisibilityRules.Select(rule => rule.DeepCopy()).ToList();
            ValidationRules = other.ValidationRules.Select(rule => rule.DeepCopy()).ToList();
        }

        public Guid QuestionId { get; }
        public string Text { get; }
        public string? Description { get; }
        public bool EnableTeamRatingReview { get; }
        public int ShowNPreviousAnswers { get; }

        public TargetMatch PreviousAnswersTarget { get; }

        public FieldSet FieldSet { get; }
        public IEnumerable<Field> Fields { get; }
        public IEnumerable<InvisibilityRule> InvisibilityRules { get; }
        public IEnumerable<ValidationRule> ValidationRules { get; }

        public Question DeepCopy()
        {
            return new Question(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as Question);
        }

        public bool Equals(Question? other)
        {
            // && stops at the first mismatch, so the collections are walked only after every
            // scalar member and the field set agree. A question whose fields are [a, b] differs
            // from one with [b, a].
            return other != null &&
                   QuestionId.Equals(other.QuestionId) &&
                   Text == other.Text &&
                   Description == other.Description &&
                   EnableTeamRatingReview == other.EnableTeamRatingReview &&
                   ShowNPreviousAnswers == other.ShowNPreviousAnswers &&
                   PreviousAnswersTarget == other.PreviousAnswersTarget &&
                   FieldSet.Equals(other.FieldSet) &&
                   Fields.SequenceEqual(other.Fields) &&
                   InvisibilityRules.SequenceEqual(other.InvisibilityRules) &&
                   ValidationRules.SequenceEqual(other.ValidationRules);
        }

        public override int GetHashCode()
        {
            // HashCode.Add is used instead of Combine because Combine takes at most eight values,
            // and this hash needs more, including a variable number of collection items.
            HashCode hash = new();
            hash.Add(QuestionId);
            hash.Add(Text);
            hash.Add(Description);
            hash.Add(EnableTeamRatingReview);
            hash.Add(ShowNPreviousAnswers);
            hash.Add(PreviousAnswersTarget);
            hash.Add(FieldSet);
            // The collections are added item by item, so the hash follows their contents.
            foreach (var field in Fields) hash.Add(field);
            foreach (var rule in InvisibilityRules) hash.Add(rule);
            foreach (var rule in ValidationRules) hash.Add(rule);
            return hash.ToHashCode();
        }

        public static bool operator ==(Question? left, Question? right)
        {
            // EqualityComparer.Default treats two nulls as equal and one null as unequal, and
            // otherwise calls Equals(Question).
            return EqualityComparer<Question>.Default.Equals(left, right);
        }

        public static bool operator !=(Question? left, Question? right)
        {
            return !(left == right);
        }
    }
}
