/*
 * Builds and extracts zip archives with SharpZipLib. Unzip walks the archive entry by entry,
 * recreating folders and copying file bytes under the destination, and skips entries whose
 * resolved path leaves it. Every Zip overload ends in the array overload, which reads each file
 * whole and writes it as one entry with its size and CRC32. Directory search fills the static
 * _files list, which getFiles clears on each call, so that list is shared by all callers.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

namespace BelvaLor.Backup
{
    public static class ZipHelper
    {
        private static ArrayList _files = new ArrayList();

        public static void Unzip(string zipFile, string destinationDir, string password)
        {
            using (
                ZipInputStream s = new ZipInputStream(
                                       File.OpenRead(zipFile)
                                   )
            )
            {
                if (!string.IsNullOrEmpty(password))
                {
                    s.Password = password;
                }

                // Absolute root used by the containment check; a null or empty destination means
                // the current directory.
                string destinationRoot = Path.GetFullPath(string.IsNullOrEmpty(destinationDir) ? "." : destinationDir);

                ZipEntry theEntry;
                // GetNextEntry returns null after the last entry; in between, Read on s yields
                // only the current entry's data.
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    Console.WriteLine(theEntry.Name);

                    // For entry "docs/a.txt" the folder part is "docs" and the file part "a.txt";
                    // a folder entry "docs/" has an empty file part, so only its directory is
                    // created.
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);

                    string destinationDirFull = Path.Combine(destinationDir, directoryName);
                    string destinationFile = Path.Combine(destinationDir, theEntry.Name);

                    // With destination C:\out, an entry named "../x.txt" resolves to C:\x.txt,
                    // outside the root, and is skipped without writing or reporting anything.
                    if (!IsInsideDirectory(destinationRoot, destinationDirFull) ||
                        !IsInsideDirectory(destinationRoot, destinationFile))
                    {
                        continue;
                    }

                    if (!Directory.Exists(destinationDirFull))
                    {
                        Directory.CreateDirectory(destinationDirFull);
                    }

                    if (fileName != String.Empty)
                    {
                        // write file
                        using (FileStream streamWriter = File.Create(destinationFile))
                        {
                            // Copies in 2048-byte chunks until Read returns 0, which marks the end
                            // of this entry.
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            streamWriter.Close();
                        }
                    }
                }

                s.Close();
            }
        }

        private static bool IsInsideDirectory(string rootFull, string path)
        {
            // Trimming trailing separators makes C:\out\ equal C:\out; appending a separator
            // before StartsWith stops C:\out2 from counting as inside C:\out. Case is ignored in
            // both checks.
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string root = rootFull.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return string.Equals(full, root, StringComparison.OrdinalIgnoreCase) ||
                   full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// compress from a single file.
        /// </summary>
        /// <param name="filename">original file. e.g c:\a.txt</param>
        /// <param name="zipFile"></param>
        /// <param name="password"></param>
        public static void Zip(string filename, string zipFile, string password)
        {
            // Changes the process-wide current directory to the file's folder, and that change
            // persists after return, so the entry is stored under the bare name.
            FileInfo info = new FileInfo(filename);
            string directoryName = info.DirectoryName;
            string name = info.Name;
            Directory.SetCurrentDirectory(directoryName);
            Zip(new string[1] { name }, zipFile, "", password);
        }

        /// <summary>
        /// compress the whole directory
        /// </summary>
        /// <param name="directoryName">directory to compress</param>
        /// <param name="zipFile"></param>
        /// <param name="zipDir"></param>
        /// <param name="password"></param>
        public static void Zip(string directoryName, string zipFile, string zipDir, string password)
        {
            string[] files = getFiles(directoryName);

            Zip(files, zipFile, zipDir, password);
        }

        public static void FastZip(string fileName, string zipfile)
        {
            // Zips from the current directory, without recursion, using fileName as the file
            // filter and skipping empty folders.
            ICSharpCode.SharpZipLib.Zip.FastZip fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip();
            fastZip.CreateEmptyDirectories = false;
            fastZip.CreateZip(zipfile, ".", false, fileName);
        }

        /// <summary>
        /// compress from file array
        /// </summary>
        /// <param name="filenames">original file</param>
        /// <param name="zipFile"></param>
        /// <param name="zipDir"></param>
        /// <param name="password"></param>
        public static void Zip(string[] filenames, string zipFile, string zipDir, string password)
        {
            Crc32 crc32 = new Crc32();
            ZipOutputStream s = new ZipOutputStream(File.Create(zipFile));
            s.SetLevel(5);

            if (!string.IsNullOrEmpty(password)) { s.Password = password; }

            foreach (string file in filenames)
            {
                string tempfile = file;
                // Replace strips every occurrence of zipDir, e.g. zipDir C:\data\ turns
                // C:\data\a\b.txt into entry name a\b.txt.
                if ((zipDir != null) && (0 < zipDir.Length))
                    tempfile = file.Replace(zipDir, "");

                FileStream stream = File.OpenRead(file);
                // The whole file is held in one buffer so its size and CRC32 can be set on the
                // entry before PutNextEntry.
                byte[] buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
                ZipEntry entry = new ZipEntry(tempfile);

                // The entry time is the moment of zipping, not the file's own timestamp.
                entry.DateTime = DateTime.Now;
                entry.Size = stream.Length;
                stream.Close();
                crc32.Reset();
                crc32.Update(buffer);
                entry.Crc = crc32.Value;
                s.PutNextEntry(entry);

                s.Write(buffer, 0, buffer.Length);

            }
            s.Finish();
            s.Close();
        }

        /// <summary>
        /// Adds only files directly in the folder; any error, such as denied access, is swallowed
        /// and the folder adds nothing.
        /// </summary>
        private static void findFiles(string directory)
        {
            try
            {
                foreach (string file in Directory.GetFiles(directory))
                {
                    _files.Add(file);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Depth-first: a folder's files are added before its subfolders are searched; an error
        /// stops only that branch.
        /// </summary>
        private static void findAllFiles(string directory)
        {
            try
            {
                findFiles(directory);

                string[] dirs = Directory.GetDirectories(directory);
                foreach (string dir in dirs)
                {
                    findAllFiles(dir);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the collected list into an array in the order found; an unreadable root yields an
        /// empty array.
        /// </summary>
        private static string[] getFiles(string directoryName)
        {
            _files.Clear();
            findAllFiles(directoryName);
            string[] filenames = new string[_files.Count];
            int index = 0;
            foreach (String file in _files)
            {
                filenames[index++] = file;
            }
            return filenames;
        }


    }
}
