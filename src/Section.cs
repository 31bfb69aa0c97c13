/*
 * Represents a titled section with an id, an optional description and a non-empty ordered list of
 * questions. Deep copies carry the id and strings over and rebuild the question list from each
 * question's DeepCopy. Equality requires the same id, title and description, and the same
 * questions in the same order.
 */
using Welvevex.Matchreporting.Core.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms
{
    public class Section : IDeepCopy<Section>, IEquatable<Section>
    {
        [JsonConstructor]
        public Section(Guid sectionId, string title, string description, IEnumerable<Question> questions)
        {
            SectionId = sectionId;
            Title = title ?? throw new ArgumentNullException(nameof(title));
            // Only the description may be null; the title and the questions are checked.
            Description = description;
            Questions = questions ?? throw new ArgumentNullException(nameof(questions));
            if (!Questions.Any()) throw new ArgumentException($"{nameof(questions)} may not be empty.");
        }

        private Section(Section other)
        {
            SectionId = other.SectionId;
            Title = other.Title;
            Description = other.Description;
            // ToList materialises the copied questions once, so later reads of the copy don't
            // rerun DeepCopy.
            Questions = other.Questions.Select(p => p.DeepCopy()).ToList();
        }

        public Guid SectionId { get; }
        public string Title { get; }
        public string? Description { get; }
        public IEnumerable<Question> Questions { get; }

        public Section DeepCopy()
        {
            return new Section(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as Section);
        }

        public bool Equals(Section? other)
        {
            // Strings compare with == here, which is ordinal, so titles that differ only by case
            // are unequal.
            return other != null &&
                   SectionId == other.SectionId &&
                   Title == other.Title &&
                   Description == other.Description &&
                   Questions.SequenceEqual(other.Questions);
        }

        public override int GetHashCode()
        {
            // Questions is hashed item by item, so equal sections hash alike.
            return HashCode.Combine(Title, Description, Questions.Aggregate(0, HashCode.Combine));
        }

        public static bool operator ==(Section? left, Section? right)
        {
            return EqualityComparer<Section>.Default.Equals(left, right);
        }

        public static bool operator !=(Section? left, Section? right)
        {
            return !(left == right);
        }
    }
}
