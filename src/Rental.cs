namespace TELTAVIOManagement
{
    using System;
    using System.IO;
    using System.Linq;

    class Rental
    {
        public void Rentals_read()
        {
            Console.WriteLine("\n|---- Rented Vehicles ----|\n");
            // Each row pairs the registration of a rented vehicle with the ID of its customer.
            foreach (string line in File.ReadAllLines(@"..\..\..\Data\rentals.csv"))
            {
                Console.WriteLine(String.Join("", line.Split(',').Select(field => field.PadRight(14))));
            }
        }

        // True means the registration has no rental row, so the vehicle is free to rent.
        public bool Not_Rented(string registration)
        {
            return !File.ReadAllLines(@"..\..\..\Data\rentals.csv").Skip(1).Any(line => line.Split(',')[0] == registration);
        }

        public void Remove_Rental_ID(string registration)
        {
            // The kept rows go to the temporary file first, which is then copied over the rentals file.
            string[] kept = File.ReadAllLines(@"..\..\..\Data\rentals.csv").Where(line => line.Split(',')[0] != registration).ToArray();
            File.WriteAllLines(@"..\..\..\Data\tempFile3.csv", kept);
            File.Copy(@"..\..\..\Data\tempFile3.csv", @"..\..\..\Data\rentals.csv", true);
        }

        public void Search_Term_Process(string term)
        {
            string[] lines = File.ReadAllLines(@"..\..\..\Data\fleet.csv");
            // A vehicle matches when any one of its fields equals the term, whatever the case, so a
            // make, a colour, a grade, a fuel type or a registration can all be searched for.
            string[] found = lines.Skip(1).Where(line => line.Split(',').Any(field => String.Equals(field, term, StringComparison.OrdinalIgnoreCase))).ToArray();
            if (found.Length == 0)
            {
                Console.WriteLine("\nNo vehicles match the search - {0}\n", term);
                return;
            }
            Console.WriteLine("\n|---- Search Results ----|\n");
            foreach (string line in lines.Take(1).Concat(found))
            {
                Console.WriteLine(String.Join("", line.Split(',').Select(field => field.PadRight(14))));
            }
        }
    }
}
