/*
 * Collects rows of named values and writes them out as CSV text. create_new_sample starts a new
 * row, and set_field writes into the newest row, starting one first if there are none. output_csv
 * takes the column names from the first row. It writes each row only when its field count matches
 * that header, then hands the text both to a file on the device and to CSVParser.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class AnalyticsSampler {
    private const string CSV_FILENAME = "LevelProgress.csv";

    private int m_num_samples;
    private List<Dictionary<string, object>> m_samples;

    public AnalyticsSampler() {
    }

    public void create_new_sample() {
        // The counter and the list grow together here, so m_num_samples - 1 in set_field is always
        // the newest row's index.
        ++m_num_samples;
        if (m_samples == null) {
            m_samples = new List<Dictionary<string, object>>();
        }
        Dictionary<string, object> sample_by_name = new Dictionary<string, object>();
        m_samples.Add(sample_by_name);
    }

    public void set_field(string field_key, object field_value) {
        if (m_samples == null || m_samples.Count == 0) {
            create_new_sample();
        }
        // Setting a key that the newest row already holds overwrites its value.
        m_samples[m_num_samples - 1][field_key] = field_value;
    }

    public void output_csv() {
        bool write_header_first = true;
        string[] header_fields = null;
        StringBuilder csv_string = new StringBuilder();
        foreach (Dictionary<string, object> sample in m_samples) {
            string[] fields = new string[sample.Count];
            string[] header_keys = new string[sample.Count];
            int i = 0;
            foreach (KeyValuePair<string, object> entry in sample) {
                fields[i] = entry.Value.ToString();
                header_keys[i] = entry.Key;
                ++i;
            }
            // Only the first row's keys become the header; later rows are checked against its
            // field count, not its key names.
            if (write_header_first) {
                string joint_header = GJCommonFunctions.csv_join(header_keys);
                header_fields = GJCommonFunctions.csv_split(joint_header);
                csv_string.Append(joint_header);
                csv_string.Append(Environment.NewLine.ToCharArray());
                write_header_first = false;
            }
            string joint_fields = GJCommonFunctions.csv_join(fields);
            // The joined row is split back so that its field count is measured the same way as the
            // header's.
            string[] values = GJCommonFunctions.csv_split(joint_fields);
            if (values.Length == header_fields.Length) {
                csv_string.Append(joint_fields);
                csv_string.Append(Environment.NewLine.ToCharArray());
            } else {
                UnityEngine.Debug.Assert(false, "Data fields didn't match header fields - some sample data is missing");
            }
        }
        GJCommonFunctions.create_text_file_on_device(CSV_FILENAME, csv_string.ToString());
        CSVParser.createCSVFile(csv_string.ToString());
    }
}
