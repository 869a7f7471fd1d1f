/*
 * Checks whether a path names an existing image file with a supported extension, using
 * System.IO.Path to split the path. FileValidate first splits the path into root, directory and
 * file name, then runs its rejection checks in a fixed order and returns false at the first one
 * that fails. Each private helper reports through an out message, and the Path-based helpers turn
 * an ArgumentException into an empty result carrying the exception text. The static fields keep
 * the results of the most recent call, so every caller shares them.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace SyreTra
{
	public static class FileValidation
	{
		// Member variables.
		internal static string message = string.Empty;
		internal static string root = string.Empty;
		internal static string directory = string.Empty;
		internal static string filename = string.Empty;
		internal static string ext = string.Empty;
		internal static string errMsg = string.Empty;


		// Member methods.
		internal static string Root(string path)
		{
			// The one-argument overloads send their out message into the shared static field
			// message, overwriting whatever the last call left there.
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
		/// The match is exact and case-sensitive, so ".GIF" maps to InvalidImage. Any extension
		/// missing from this list, such as ".emf", also maps to InvalidImage.
		/// </summary>
		internal static ImageType ImageType(string fileExtension)
		{
			switch (fileExtension)
			{
				case ".gif":
					return SyreTra.ImageType.GIFImage;
				case ".png":
					return SyreTra.ImageType.PNGImage;
				case ".jpg":
					return SyreTra.ImageType.JPGImage;
				case ".jpeg":
					return SyreTra.ImageType.JPEGImage;
				case ".bmp":
					return SyreTra.ImageType.BMPImage;
				case ".tif":
					return SyreTra.ImageType.TIFImage;
				case ".tiff":
					return SyreTra.ImageType.TIFFImage;
				case ".ico":
					return SyreTra.ImageType.ICOImage;
				default:
					return SyreTra.ImageType.InvalidImage;
			}
		}

		// Determine whether we have enough information to serialize 
		// to an Image container. 
		internal static bool FileValidate(string path, out string message)
		{
			// Validate.
			root = FileValidation.Root(path, out message);
			// Each split overwrites message. IsNullOrEmpty below then resets it, so the split
			// messages never reach the caller.
			directory = FileValidation.Directory(path, out message);
			filename = FileValidation.FileName(path, out message);

			// Rejections.
			if (FileValidation.IsNullOrEmpty(path, out message))
				return false;
			// The root, directory and file name checks return false without writing message, so it
			// keeps the empty value set by IsNullOrEmpty. A relative path such as "img\a.png" has
			// an empty root and is rejected here.
			if (string.IsNullOrEmpty(root))
				return false;
			if (string.IsNullOrEmpty(directory))
				return false;
			// A path ending in a directory separator, such as "C:\pics\", yields an empty file
			// name.
			if (string.IsNullOrEmpty(filename))
				return false;
			if (FileValidation.IllegalChar(filename, out message))
				return false;
			if (!FileValidation.DirectoryExists(directory, out message))
				return false;
			if (!FileValidation.FileExists(path, out message))
				return false;
			if (!FileValidation.IsImageType(filename, out message))
				return false;
			return true;
		}



		#region Static methods.
		// Filter this garbage out.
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

		private static bool IllegalChar(string filename, out string message)
		{
			message = (filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) ? "Invalid character(s) in filename." : string.Empty;
			return (filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0);
		}

		private static bool DirectoryExists(string directory, out string message)
		{
			message = (!System.IO.Directory.Exists(directory)) ? string.Format("File path : '{0}' does not exists.", directory) : string.Empty;
			return System.IO.Directory.Exists(directory);
		}

		private static bool FileExists(string path, out string message)
		{
			// The message names only the file, not the full path.
			message = (!File.Exists(path)) ? string.Format("File : '{0}' does not exists.", Path.GetFileName(path)) : string.Empty;
			return File.Exists(path);
		}

		private static bool IsImageType(string filename, out string message)
		{
			// The ignore-case comparer applies only to the keys. ContainsValue uses default string
			// equality, so ".PNG" is rejected while ".png" passes.
			ext = Path.GetExtension(filename);
			Dictionary<string, string> exts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			exts.Add("GIF Image", ".gif");
			exts.Add("Portable Network Graphics", ".png");
			exts.Add("JPG Image File", ".jpg");
			exts.Add("JPEG Image File", ".jpeg");
			exts.Add("Bitmap Image", ".bmp");
			exts.Add("TIF Images", ".tif");
			exts.Add("TIFF Images", ".tiff");
			exts.Add("Icons", ".ico");
			exts.Add("Enhanced Metafile", ".emf");
			exts.Add("Metafile", ".wmf");
			// errMsg is built before the check, so it holds this text even when the extension is
			// supported.
			errMsg = string.Format("File type : '{0}' not supported.", ext);
			message = (!exts.ContainsValue(ext)) ? errMsg : string.Empty;
			return exts.ContainsValue(ext);
		}
		#endregion
	}
}
