namespace TELTAVIOManagement
{
    using System;
    using System.IO;
    using System.Linq;

    class Customer
    {
        // The names match the title-case text that Main passes to Enum.TryParse.
        public enum Gender { Male, Female, Other }

        public void Customer_Display()
        {
            Console.WriteLine("\n|---- Customers ----|\n");
            // The header row is printed first, then every customer, each field padded into a column.
            foreach (string line in File.ReadAllLines(@"..\..\..\Data\customers.csv"))
            {
                Console.WriteLine(String.Join("", line.Split(',').Select(field => field.PadRight(16))));
            }
        }

        public void Consumer(string title, string first_Name, string last_Name, Gender gender, string dob)
        {
            string[] lines = File.ReadAllLines(@"..\..\..\Data\customers.csv");
            // The new ID is one above the highest ID in the file, so the ID of a deleted customer
            // is only given out again when it was the highest. The first customer gets ID 1.
            int ID = lines.Skip(1).Select(line => Convert.ToInt32(line.Split(',')[0])).DefaultIfEmpty(0).Max() + 1;
            File.AppendAllText(@"..\..\..\Data\customers.csv", String.Join(",", ID, title, first_Name, last_Name, gender, dob) + Environment.NewLine);
            Console.WriteLine("\nCustomer {0} {1} has been added with ID {2}.\n", first_Name, last_Name, ID);
        }
    }
}
