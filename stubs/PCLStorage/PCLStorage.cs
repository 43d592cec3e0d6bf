// Stand-in for the PCLStorage package: the app's local storage as real folders and files. The folder is
// the setting PCLSTORAGE_LOCALSTORAGE, read on each use (tests and runs point it elsewhere), else the
// user's local application data folder, as an app's files folder on a phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace PCLStorage
{
	public enum CreationCollisionOption { GenerateUniqueName = 0, ReplaceExisting = 1, FailIfExists = 2, OpenIfExists = 3 }
	public enum NameCollisionOption { GenerateUniqueName = 0, ReplaceExisting = 1, FailIfExists = 2 }
	public enum ExistenceCheckResult { NotFound = 0, FileExists = 1, FolderExists = 2 }

	public interface IFileSystem { IFolder LocalStorage { get; } }

	public interface IFolder
	{
		string Name { get; }
		string Path { get; }
		Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option);
		Task<IFolder> GetFolderAsync(string name);
		Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option);
		Task<IFile> GetFileAsync(string name);
		Task<IList<IFile>> GetFilesAsync();
		Task<ExistenceCheckResult> CheckExistsAsync(string name);
	}

	public interface IFile
	{
		string Name { get; }
		string Path { get; }
		Task<string> ReadAllTextAsync();
		Task WriteAllTextAsync(string contents);
		Task DeleteAsync();
		Task RenameAsync(string newName, NameCollisionOption collisionOption);
	}

	public static class FileSystem
	{
		public static IFileSystem Current { get; } = new LocalFileSystem();

		class LocalFileSystem : IFileSystem
		{
			public IFolder LocalStorage
			{
				get
				{
					string root = Environment.GetEnvironmentVariable("PCLSTORAGE_LOCALSTORAGE");
					if (string.IsNullOrEmpty(root)) root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					Directory.CreateDirectory(root);
					return new Folder(root);
				}
			}
		}
	}

	class Folder : IFolder
	{
		public Folder(string path) { Path = path; }
		public string Name { get { return System.IO.Path.GetFileName(Path); } }
		public string Path { get; }

		string Child(string name) { return System.IO.Path.Combine(Path, name); }

		public Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option)
		{
			string p = Child(desiredName);
			if (Directory.Exists(p) && option == CreationCollisionOption.FailIfExists) throw new IOException("Folder exists: " + p);
			// GenerateUniqueName here returns an existing folder as it is, unlike PCLStorage,
			// which creates a new folder under a numbered name.
			if (Directory.Exists(p) && option == CreationCollisionOption.ReplaceExisting) Directory.Delete(p, true);
			Directory.CreateDirectory(p);
			return Task.FromResult<IFolder>(new Folder(p));
		}

		public Task<IFolder> GetFolderAsync(string name)
		{
			string p = Child(name);
			if (!Directory.Exists(p)) throw new DirectoryNotFoundException("Folder not found: " + p);
			return Task.FromResult<IFolder>(new Folder(p));
		}

		public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option)
		{
			string p = Child(desiredName);
			if (File.Exists(p) && option == CreationCollisionOption.FailIfExists) throw new IOException("File exists: " + p);
			// GenerateUniqueName here returns an existing file unchanged, unlike PCLStorage, which
			// creates a new file under a numbered name.
			if (!File.Exists(p) || option == CreationCollisionOption.ReplaceExisting) File.WriteAllText(p, "");
			return Task.FromResult<IFile>(new LocalFile(p));
		}

		public Task<IFile> GetFileAsync(string name)
		{
			string p = Child(name);
			if (!File.Exists(p)) throw new FileNotFoundException("File not found: " + p);
			return Task.FromResult<IFile>(new LocalFile(p));
		}

		public Task<IList<IFile>> GetFilesAsync()
		{
			return Task.FromResult<IList<IFile>>(Directory.GetFiles(Path).OrderBy(f => f).Select(f => (IFile)new LocalFile(f)).ToList());
		}

		public Task<ExistenceCheckResult> CheckExistsAsync(string name)
		{
			string p = Child(name);
			return Task.FromResult(File.Exists(p) ? ExistenceCheckResult.FileExists : Directory.Exists(p) ? ExistenceCheckResult.FolderExists : ExistenceCheckResult.NotFound);
		}
	}

	class LocalFile : IFile
	{
		public LocalFile(string path) { Path = path; }
		public string Name { get { return System.IO.Path.GetFileName(Path); } }
		public string Path { get; private set; }
		public Task<string> ReadAllTextAsync() { return Task.FromResult(File.ReadAllText(Path)); }
		public Task WriteAllTextAsync(string contents) { File.WriteAllText(Path, contents); return Task.CompletedTask; }
		public Task DeleteAsync() { File.Delete(Path); return Task.CompletedTask; }

		public Task RenameAsync(string newName, NameCollisionOption collisionOption)
		{
			string p = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path), newName);
			if (File.Exists(p))
			{
				if (collisionOption == NameCollisionOption.FailIfExists) throw new IOException("File exists: " + p);
				// GenerateUniqueName here overwrites the existing file, unlike PCLStorage, which
				// moves the file to a new numbered name.
				File.Delete(p);
			}
			File.Move(Path, p);
			Path = p;
			return Task.CompletedTask;
		}
	}

	/// <summary>The library's resource ids, which the app's Resource.UpdateIdValues sets.</summary>
	public partial class Resource
	{
		public partial class String
		{
			public static int ApplicationName = 0;
			public static int Hello = 0;
		}
	}
}
