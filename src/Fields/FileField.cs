using System.Text.Json.Serialization;

namespace Welvevex.Matchreporting.Forms.Fields;

/// <summary>
/// A file upload field with limits on how many files may be sent and how large they may be.
/// </summary>
public sealed class FileField : Field, IEquatable<FileField>
{
    /// <inheritdoc />
    [JsonConstructor]
    public FileField(
        Guid fieldId,
        string label,
        string placeholder,
        int? maxAllowedFiles,
        long maxAllowedFileSize,
        long maxAllowedFileSizeVideos,
        IEnumerable<string> allowedMimeTypes
    ) : base(
        fieldId,
        label,
        placeholder
    ) {
        // Null means there is no limit on the number of files. Zero and negative values are
        // accepted as given.
        this.MaxAllowedFiles = maxAllowedFiles;
        // The sizes are in bytes and are not range checked here. For example, 10 MB is 10 * 1024 *
        // 1024 = 10485760.
        this.MaxAllowedFileSize = maxAllowedFileSize;
        this.MaxAllowedFileSizeVideos = maxAllowedFileSizeVideos;
        // The sequence is stored as given, so a lazy or mutable collection passed in is read again
        // each time it is used.
        this.AllowedMimeTypes = allowedMimeTypes ?? throw new ArgumentNullException(nameof(allowedMimeTypes));
    }

    /// <summary>
    /// The copy materializes the mime types into a new list. Equals compares AllowedMimeTypes in
    /// order with SequenceEqual, so a copy equals its source.
    /// </summary>
    private FileField( FileField other ) 
        : base( other ) => (this.MaxAllowedFiles, this.MaxAllowedFileSize, this.MaxAllowedFileSizeVideos, this.AllowedMimeTypes) = 
            (other.MaxAllowedFiles, other.MaxAllowedFileSize, other.MaxAllowedFileSizeVideos, other.AllowedMimeTypes.ToList());


    /// <summary>
    /// Defines the maximum amount of files that can be uploaded via this field or 
    /// <c>null</c> if an unlimited amount of files is allowed.
    /// </summary>
    public int? MaxAllowedFiles { get; }

    /// <summary>
    /// Specifies the maximum allowed file size in bytes of each file
    /// uploaded via this file field.
    /// </summary>
    public long MaxAllowedFileSize { get; }

    /// <summary>
    /// Specifies the maximum allowed file size for videos uploaded from
    /// mobile devices via this file field in bytes.
    /// </summary>
    public long MaxAllowedFileSizeVideos { get; }


    /// <summary>
    /// Specifies the file types, defined by their mime types, that
    /// visitors are allowed to upload via this field. For example,
    /// <c>["image/jpeg", "image/png"]</c> would allow the upload
    /// of image files that are either in <c>JPEG</c> or <c>PNG</c>
    /// formats but not any other image, or non-image files.
    ///
    ///
    /// IMPLEMENTATION NOTE:
    /// While some mime types are listed in the <see cref="FormConstants"/>
    /// class under <see cref="FormConstants.AllowedFileTypes"/>, due to the
    /// complexity of the entire matter, visitor client-side applications
    /// are responsible for checking whether or not a particular file
    /// type is supported. This list does not reflect any complete
    /// list of all mime types.
    /// </summary>
    public IEnumerable<string> AllowedMimeTypes { get; }

    /// <inheritdoc />
    public override FileField DeepCopy() 
        => new( this );


    /// <inheritdoc />
    public override bool Equals( object? obj ) 
        => this.Equals( obj as FileField );


    /// <inheritdoc />
    public override bool Equals( Field other ) 
        => this.Equals( other as FileField );


    /// <inheritdoc />
    public bool Equals( FileField? other ) 
        => base.Equals( other ) 
           && this.MaxAllowedFiles == other.MaxAllowedFiles
           && this.MaxAllowedFileSize == other.MaxAllowedFileSize
           && this.MaxAllowedFileSizeVideos == other.MaxAllowedFileSizeVideos
           && this.AllowedMimeTypes.SequenceEqual( other.AllowedMimeTypes )
        ;


    /// <inheritdoc />
    public override int GetHashCode() 
        => HashCode.Combine( this.FieldId, this.Label, this.Placeholder,
            this.MaxAllowedFiles, this.MaxAllowedFileSize, this.MaxAllowedFileSizeVideos, this.AllowedMimeTypes.Aggregate( 0, HashCode.Combine ) );


    #region Operators

    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator ==( FileField? left, FileField? right )
        => EqualityComparer<FileField>.Default.Equals( left, right );


    /// <summary>
    /// Uses <see cref="IEquatable{T}"/> semantics to compare <see cref="left"/> and
    /// <see cref="right"/>.
    /// </summary>
    public static bool operator !=( FileField? left, FileField? right )
        => !( left == right );

    #endregion
}
