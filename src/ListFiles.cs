using System;
using System.IO;

namespace FileSort
{
/// <summary>
/// Builds the list of files that the sort methods of frmMain walk through.
/// </summary>
public class ListFiles
{
    // the full paths of the files found by the last generateFileList
    public static string[] fileList = new string[0];

    public static void generateFileList(string baseDirectory, bool recursion)
    {
        try
        {
            fileList = Directory.GetFiles(baseDirectory, "*", recursion ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }
        catch (Exception e)
        {
            // a folder that cannot be listed gives an empty list
            fileList = new string[0];
            frmMain.Log(e.Message);
        }
    } // generateFileList
}
}
