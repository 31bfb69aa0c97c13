/*
 * A table field set with optional row bounds, value equality built on the base comparison, and a
 * deep copy made through a private copy constructor.
 */
using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.FieldSets;

public class TableFieldSet : FieldSet, IEquatable<TableFieldSet>
{
    /// <summary>
    /// System.Text.Json deserializes through this constructor and matches minRows and maxRows to
    /// the properties by name.
    /// </summary>
    [JsonConstructor]
    public TableFieldSet(int? minRows, int? maxRows)
    {
        MinRows = minRows;
        MaxRows = maxRows;
    }
    private TableFieldSet(TableFieldSet other) : base(other)
    {
        MinRows = other.MinRows;
        MaxRows = other.MaxRows;
    }

    public int? MinRows { get; }
    public int? MaxRows { get; }

    public override TableFieldSet DeepCopy()
    {
        return new(this);
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as TableFieldSet);
    }
    /// <summary>
    /// A set of another type reaches the typed overload as null.
    /// </summary>
    public override bool Equals(FieldSet? other)
    {
        return Equals(other as TableFieldSet);
    }
    public bool Equals(TableFieldSet? other)
    {
        return
            base.Equals(other)
            && MinRows == other.MinRows
            && MaxRows == other.MaxRows;
    }
    /// <summary>
    /// Hashes only the row bounds, which equal sets share.
    /// </summary>
    public override int GetHashCode()
    {
        return HashCode.Combine(MinRows, MaxRows);
    }
    public static bool operator ==(TableFieldSet? left, TableFieldSet? right)
    {
        if (left is null)
        {
            return right is null;
        }
        return left.Equals(right);
    }
    public static bool operator !=(TableFieldSet? left, TableFieldSet? right)
    {
        return !(left == right);
    }
}
