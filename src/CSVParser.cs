/*
 * CSVParser.cs - writes CSV text to a .csv file in the application's data folder.
 */
using System.IO;
using UnityEngine;

public static class CSVParser
{
	private const string CSV_FILE_NAME = "analytics_samples.csv";

	//===========================================================
	// Writes csv_text to the CSV file, replacing what it held; returns the file's path.
	//===========================================================
	public static string createCSVFile(string csv_text)
	{
		string csv_file_path = Path.Combine(Application.persistentDataPath, CSV_FILE_NAME);

		File.WriteAllText(csv_file_path, csv_text);

		return csv_file_path;
	} // createCSVFile()
} // CSVParser
