/*
 * Holds a form as an ordered, non-empty sequence of sections, with deep copying and value equality
 * over it. A copy is built by asking each section for its own deep copy. Equality and hashing both
 * walk the sections in order, so two forms match only when their sections match pairwise in the
 * same order.
 */
using Welvevex.Matchreporting.Core.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms
{
    public class Form : IDeepCopy<Form>, IEquatable<Form>
    {
        [JsonConstructor]
        public Form(IEnumerable<Section> sections)
        {
            // The caller's sequence is kept as given, not copied, and Any() enumerates it once to
            // reject an empty form.
            Sections = sections ?? throw new ArgumentNullException(nameof(sections));
            if (!Sections.Any()) throw new ArgumentException($"{nameof(sections)} may not be empty.");
        }

        private Form(Form other)
        {
            Sections = other.Sections.Select(p => p.DeepCopy()).ToList();
        }

        public IEnumerable<Section> Sections { get; }

        public Form DeepCopy()
        {
            return new Form(this);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as Form);
        }

        public bool Equals(Form? other)
        {
            return other != null &&
                   Sections.SequenceEqual(other.Sections);
        }

        public override int GetHashCode()
        {
            // The sections are hashed item by item and in order, as Equals compares them.
            return HashCode.Combine(Sections.Aggregate(0, HashCode.Combine));
        }

        public static bool operator ==(Form? left, Form? right)
        {
            return EqualityComparer<Form>.Default.Equals(left, right);
        }

        public static bool operator !=(Form? left, Form? right)
        {
            return !(left == right);
        }
    }
}
