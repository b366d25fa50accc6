/*
 * Starts an external program with no window and its standard input, output and error redirected.
 * shellp returns the running process for the caller to manage, while shell runs the program to
 * completion and returns all of its standard output.
 */
using System;
using System.Diagnostics;
using UnityEngine;

[Serializable]
public class Shell : MonoBehaviour
{
	public static Process shellp(string filename, string arguments)
	{
		Process process = new Process();
		ProcessStartInfo startInfo = process.StartInfo;
		startInfo.Arguments = arguments;
		startInfo.CreateNoWindow = true;
		startInfo.UseShellExecute = false;
		startInfo.RedirectStandardOutput = true;
		startInfo.RedirectStandardInput = true;
		startInfo.RedirectStandardError = true;
		startInfo.FileName = filename;
		process.Start();
		return process;
	}

	public static string shell(string filename, string arguments)
	{
		Process process = Shell.shellp(filename, arguments);
		// Closing input gives a program that reads stdin an end of input instead of a wait for
		// data that never comes.
		process.StandardInput.Close();
		// Draining stderr asynchronously keeps a full error pipe from stalling the child while
		// ReadToEnd waits on stdout.
		process.BeginErrorReadLine();
		string result = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		process.Dispose();
		return result;
	}
}
