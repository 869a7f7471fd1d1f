/*
 * Checks that a path points to an existing file with an image extension and reports the first
 * failed check through an out message. FileValidate splits the path into root, directory and file
 * name, then runs the checks in a fixed order: empty path, missing parts, illegal file-name
 * characters, missing directory, missing file, unsupported extension. The split helpers turn an
 * ArgumentException from System.IO.Path into an empty result plus the exception text instead of
 * throwing. Results are left in shared static fields, so each call overwrites what the previous
 * one stored.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SyreTra
{
    /// <summary>
    /// Helper class to validate file operations.
    /// </summary>
    public static class FileValidation
    {
        /// <summary>
        /// Receives the message from the one-argument wrappers below, which return only the path
        /// part.
        /// </summary>
        internal static string message = string.Empty;
        /// <summary>
        /// root, directory and filename hold the parts found by the last FileValidate call; ext and
        /// errMsg hold what the last IsImageType call saw.
        /// </summary>
        internal static string root = string.Empty;
        internal static string directory = string.Empty;
        internal static string filename = string.Empty;
        internal static string ext = string.Empty;
        internal static string errMsg = string.Empty;
        
        internal static string Root(string path)
        {
            return Root(path, out message);
        }

        internal static string Directory(string path)
        {
            return Directory(path, out message);
        }

        internal static string FileName(string path)
        {
            return FileName(path, out message);
        }

        internal static string FileExtention(string path)
        {
            return FileExtention(path, out message);
        }

        /// <summary>
        /// Matches the extension exactly, including the leading dot and letter case, so ".gif" maps
        /// to GIFImage while ".GIF" or "gif" gives InvalidImage.
        /// </summary>
        internal static ImageType ImageType(string fileExtension)
        {
            switch (fileExtension)
            {
                case ".gif": 
                    return Evolution.ImageType.GIFImage;
                case ".png": 
                    return Evolution.ImageType.PNGImage;
                case ".jpg": 
                    return Evolution.ImageType.JPGImage;
                case ".jpeg": 
                    return Evolution.ImageType.JPEGImage;
                case ".bmp": 
                    return Evolution.ImageType.BMPImage;
                case ".tif": 
                    return Evolution.ImageType.TIFImage;
                case ".tiff": 
                    return Evolution.ImageType.TIFFImage;
                case ".ico": 
                    return Evolution.ImageType.ICOImage;
                default: 
                    return Evolution.ImageType.InvalidImage;
            }
        }

        /// <summary>
        /// The parts are taken before the empty-path check, so root, directory and filename are set
        /// on every call; the checks then stop at the first failure, so a missing directory is
        /// reported before the file itself is looked for.
        /// </summary>
        internal static bool FileValidate(string path, out string message)
        {
            root      = Root(path, out message);
            directory = Directory(path, out message);
            filename  = FileName(path, out message);

            if (IsNullOrEmpty(path, out message)) return false;
            else if (string.IsNullOrEmpty(root)) return false;
            else if (string.IsNullOrEmpty(directory)) return false;
            else if (string.IsNullOrEmpty(filename)) return false;
            else if (IllegalChar(filename, out message)) return false;
            else if (!DirectoryExists(directory, out message)) return false;
            else if (!FileExists(path, out message)) return false;
            else if (!IsImageType(filename, out message)) return false;

            return true;
        }

        /// <summary>
        /// Root, Directory, FileName and FileExtention share one pattern: clear the message, call
        /// Path, and on ArgumentException return an empty string carrying the exception text.
        /// </summary>
        private static string Root(string path, out string message)
        {
            try
            {
                message = string.Empty;
                return Path.GetPathRoot(path);
            }
            catch (ArgumentException e)
            {
                message = e.Message;
                return string.Empty;
            }
        }

        private static string Directory(string path, out string message)
        {
            try
            {
                message = string.Empty;
                return Path.GetDirectoryName(path);
            }
            catch (ArgumentException e)
            {
                message = e.Message;
                return string.Empty;
            }
        }

        private static string FileName(string path, out string message)
        {
            try
            {
                message = string.Empty;
                return Path.GetFileName(path);
            }
            catch (ArgumentException e)
            {
                message = e.Message;
                return string.Empty;
            }
        }

        private static string FileExtention(string path, out string message)
        {
            try
            {
                message = string.Empty;
                return Path.GetExtension(path);
            }
            catch (ArgumentException e)
            {
                message = e.Message;
                return string.Empty;
            }
        }

        private static bool IsNullOrEmpty(string path, out string message)
        {
            message = string.IsNullOrEmpty(path) ? "File path cannot be an empty string." : string.Empty;
            return string.IsNullOrEmpty(path);
        }

        /// <summary>
        /// A name such as "a?b.png" fails here because '?' is in the platform's set of invalid
        /// file-name characters.
        /// </summary>
        private static bool IllegalChar(string filename, out string message)
        {
            message = filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ? "Invalid character(s) in filename." : string.Empty;
            return filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0;
        }

        private static bool DirectoryExists(string directory, out string message)
        {
            // The message is built only when the directory is missing, and the existence check
            // runs again for the return value.
            message = !System.IO.Directory.Exists(directory) ? string.Format("File path : '{0}' does not exists.", directory) : string.Empty;
            return System.IO.Directory.Exists(directory);
        }

        private static bool FileExists(string path, out string message)
        {
            message = !File.Exists(path) ? string.Format("File : '{0}' does not exists.", Path.GetFileName(path)) : string.Empty;
            return File.Exists(path);
        }

        /// <summary>
        /// The extension table is built afresh on each call and searched by value; the keys serve
        /// only as labels. The accepted set also includes .emf and .wmf, and errMsg is always
        /// filled with the unsupported message, even when the extension is accepted.
        /// </summary>
        private static bool IsImageType(string filename, out string message)
        {            
            ext = Path.GetExtension(filename);
            Dictionary<string, string> imageTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            imageTypes.Add("GIF Image", ".gif");
            imageTypes.Add("Portable Network Graphics", ".png");
            imageTypes.Add("JPG Image File", ".jpg");
            imageTypes.Add("JPEG Image File", ".jpeg");
            imageTypes.Add("Bitmap Image", ".bmp");
            imageTypes.Add("TIF Images", ".tif");
            imageTypes.Add("TIFF Images", ".tiff");
            imageTypes.Add("Icons", ".ico");
            imageTypes.Add("Enhanced Metafile", ".emf");
            imageTypes.Add("Metafile", ".wmf");            

            errMsg = string.Format("File type : '{0}' not supported.", ext);
            message = !imageTypes.ContainsValue(ext) ? errMsg : string.Empty;

            return imageTypes.ContainsValue(ext);
        }
    }
}
