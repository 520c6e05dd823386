// Stand-in for WinMergeU.exe, the outside WinMerge program. It is not WinMerge.
//
// DBUpdater's "External Merge" command (SchemaManager.RunWinMerge) writes XML_<db>_<name>.txt and
// DB_<db>_<name>.txt into the current folder, runs <current folder>\WinMerge\WinMergeU.exe with the
// two file paths as arguments, waits for it to exit and deletes both files. WinMerge is a Windows
// program that does not run here, so this console program takes its place: it reads the two files
// and prints to standard output a plain line diff, computed from a longest common subsequence of
// lines ("< n: text" is line n found only in the first file, "> n: text" is line n found only in
// the second), or "files are identical", and exits 0. Bad arguments or an unreadable file print a
// message to standard error and exit 2.
//
// DBUpdater quotes each path, and Mono then hands it over whole, backslash included. Unquoted, Mono
// splits the Arguments string like a POSIX shell, so an unquoted backslash is dropped
// ("/dir\XML_a.txt" arrives as "/dirXML_a.txt"), and a folder name with a space splits one path in two.
// The file itself lies at "/dir/XML_a.txt" (with MONO_IOMAP=all) or is the file literally named
// "dir\XML_a.txt" in the parent folder (without it). So an argument that names no file is looked up
// again with a '/' or a '\' put back at each place after its last '/', and the arguments are joined
// back at the one split that gives two existing files.
using System;
using System.IO;

namespace WinMergeStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string left = null, right = null;
            for (int k = 1; k < args.Length && left == null; k++)
            {
                string a = Resolve(string.Join(" ", args, 0, k));
                string b = Resolve(string.Join(" ", args, k, args.Length - k));
                if (a != null && b != null) { left = a; right = b; }
            }
            if (left == null)
            {
                Console.Error.WriteLine("WinMergeU stand-in: usage: WinMergeU <file1> <file2>; no two existing files in: "
                    + string.Join(" ", args));
                return 2;
            }

            string[] x, y;
            try { x = File.ReadAllLines(left); y = File.ReadAllLines(right); }
            catch (Exception e) { Console.Error.WriteLine("WinMergeU stand-in: " + e.Message); return 2; }

            Console.WriteLine("WinMergeU stand-in: comparing");
            Console.WriteLine("< " + left);
            Console.WriteLine("> " + right);
            Console.WriteLine(Diff(x, y) ? "files are identical" : "end of differences");
            return 0;
        }

        // The path as given, with '\' read as '/', or with the one dropped separator put back.
        private static string Resolve(string arg)
        {
            if (File.Exists(arg)) return arg;
            if (File.Exists(arg.Replace('\\', '/'))) return arg.Replace('\\', '/');
            for (int i = arg.LastIndexOf('/') + 2; i < arg.Length; i++)
                foreach (string sep in new[] { "/", "\\" })
                {
                    string candidate = arg.Substring(0, i) + sep + arg.Substring(i);
                    if (File.Exists(candidate)) return candidate;
                }
            return null;
        }

        // Prints the lines that differ; returns true when there are none.
        private static bool Diff(string[] x, string[] y)
        {
            int n = x.Length, m = y.Length;
            bool identical = true;
            // lcs[i, j] = length of the longest common subsequence of x[i..] and y[j..].
            int[,] lcs = new int[n + 1, m + 1];
            for (int i = n - 1; i >= 0; i--)
                for (int j = m - 1; j >= 0; j--)
                    lcs[i, j] = x[i] == y[j] ? lcs[i + 1, j + 1] + 1 : Math.Max(lcs[i + 1, j], lcs[i, j + 1]);
            int p = 0, q = 0;
            while (p < n || q < m)
            {
                if (p < n && q < m && x[p] == y[q]) { p++; q++; continue; }
                identical = false;
                if (q >= m || (p < n && lcs[p + 1, q] >= lcs[p, q + 1]))
                { Console.WriteLine("< {0}: {1}", p + 1, x[p]); p++; }
                else
                { Console.WriteLine("> {0}: {1}", q + 1, y[q]); q++; }
            }
            return identical;
        }
    }
}
