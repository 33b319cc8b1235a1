/*
 * Checks and edits the vehicle rows of the fleet CSV file, whose first line is a header and whose
 * first column is the registration. Not_In_Fleet answers whether a registration is present.
 * Modify_or_Delete refuses a vehicle that has a rental row. Otherwise it writes a changed or
 * shortened copy of the fleet to a temporary file and keeps the user's answer in save_key.
 * Save_file must be called afterwards with that answer, and it copies the temporary file over the
 * fleet file on YES, so the fleet file changes in one step.
 */
namespace TELTAVIOManagement
{
    using System;
    using System.IO;
    using System.Linq;

    class Fleet
    {
        // Holds the YES or NO answer of Modify or Delete Vehicle; Save_file acts on it.
        public string save_key = "NO";

        // True means that NO vehicle in the fleet has this registration.
        public bool Not_In_Fleet(string registration)
        {
            // The rows after the header are compared on their first column with an exact,
            // case-sensitive match, so 123abc does not find 123ABC; a fleet holding only the
            // header returns true.
            return !File.ReadAllLines(@"..\..\..\Data\fleet.csv").Skip(1).Any(line => line.Split(',')[0] == registration);
        }

        public void Modify_or_Delete(string registration, string mode)
        {
            string[] lines = File.ReadAllLines(@"..\..\..\Data\fleet.csv");
            // First throws when no vehicle has this registration, and Main's catch reports that as
            // an invalid registration.
            string row = lines.Skip(1).First(line => line.Split(',')[0] == registration);
            // The row came from the lines after the header, so index is at least 1 and the header
            // is never replaced or removed; if two rows are identical, the first one is edited.
            int index = Array.IndexOf(lines, row);
            Rental R = new Rental();
            // The rental check comes before anything is shown or asked, and returning here leaves
            // save_key as it was.
            if (R.Not_Rented(registration) == false)
            {
                Console.WriteLine("\nVehicle {0} is currently being rented and cannot be modified or deleted.\n", registration);
                return;
            }
            Console.WriteLine();
            Console.WriteLine(String.Join("", lines[0].Split(',').Select(field => field.PadRight(14))));
            Console.WriteLine(String.Join("", row.Split(',').Select(field => field.PadRight(14))));
            if (mode == "c")
            {
                // Every column but the registration is asked again, with the rules of a Custom
                // vehicle in New Vehicle. Any rejected input leaves the vehicle as it was.
                Console.WriteLine("\nPlease Fill in the Following Fields. All with * are mandatory.\n");
                // Splitting the current row keeps the registration in fields[0]; the row needs at
                // least twelve columns for the writes up to fields[11].
                string[] fields = row.Split(',');
                Console.Write("Vehicle Grade* (Economy, Family, Commercial, Luxury): ");
                string grade = Console.ReadLine().ToLower();
                if (grade != "economy" && grade != "family" && grade != "commercial" && grade != "luxury")
                {
                    Console.WriteLine("Invalid input. Valid inputs are - (Economy, Family, Commercial or Luxury)");
                    return;
                }
                // Parsing with ignoreCase stores the enum name, so luxury is written as Luxury;
                // Custom never gets here because the check above rejects it.
                fields[1] = Enum.Parse(typeof(Vehicle.VehicleGrade), grade, true).ToString();
                Console.Write("Make*: ");
                // Make and model are stored as typed, with no check.
                fields[2] = Console.ReadLine();
                Console.Write("Model*: ");
                fields[3] = Console.ReadLine();
                // Year and seats must be whole numbers with no sign, space or symbol.
                string[] prompts = { "Year*: ", "Number of Seats*: " };
                for (int i = 0; i < 2; i++)
                {
                    Console.Write(prompts[i]);
                    fields[4 + i] = Console.ReadLine();
                    // Both tests run because | does not short-circuit: 2021 passes, 20x0 fails
                    // TryParse, and -5 parses but its minus sign is rejected.
                    if (Int32.TryParse(fields[4 + i], out _) == false | fields[4 + i].Any(ch => !Char.IsLetterOrDigit(ch)))
                    {
                        Console.WriteLine("\nInvalid Input. Input can only be numeric.\n");
                        return;
                    }
                }
                Console.Write("Transmission - (Manual or Automatic): ");
                string transmission = Console.ReadLine().ToLower();
                if (transmission != "manual" && transmission != "automatic")
                {
                    Console.WriteLine("Invalid Input Transmission");
                    return;
                }
                fields[6] = Enum.Parse(typeof(Vehicle.TransmissionType), transmission, true).ToString();
                Console.Write("Fuel Type: ");
                string fuel = Console.ReadLine().ToLower();
                if (fuel != "petrol" && fuel != "diesel")
                {
                    Console.WriteLine("Invalid Input Fuel Type");
                    return;
                }
                fields[7] = Enum.Parse(typeof(Vehicle.FuelType), fuel, true).ToString();
                // GPS and sunroof are stored as True or False, as New Vehicle stores them.
                string[] extras = { "GPS", "Sunroof" };
                for (int i = 0; i < 2; i++)
                {
                    Console.Write("{0} (YES or NO): ", extras[i]);
                    string answer = Console.ReadLine().ToUpper();
                    if (answer != "YES" && answer != "NO")
                    {
                        Console.WriteLine("Invalid Input {0}", extras[i]);
                        return;
                    }
                    fields[8 + i] = Convert.ToString(answer == "YES");
                }
                Console.Write("Daily Rate*: ");
                string rate = Console.ReadLine();
                if (Int32.TryParse(rate, out _) == false | rate.Any(ch => !Char.IsLetterOrDigit(ch)))
                {
                    Console.WriteLine("\nInvalid Input. Input can only be numeric.\n");
                    return;
                }
                // Going through a double drops leading zeros, so 080 is stored as 80.
                fields[10] = Convert.ToString(Convert.ToDouble(rate));
                Console.Write("Colour: ");
                string colour = Console.ReadLine();
                // Only an all-digit colour or one with a symbol is rejected, so mixed text such as
                // Red2 and an empty answer both pass.
                if (Int32.TryParse(colour, out _) | colour.Any(ch => !Char.IsLetterOrDigit(ch)))
                {
                    Console.WriteLine("\nInvalid Input. Input can only be letters.\n");
                    return;
                }
                fields[11] = colour;
                lines[index] = String.Join(",", fields);
                // Only the temporary file is written here; the fleet file keeps its old contents
                // until Save_file copies this file over it.
                File.WriteAllLines(@"..\..\..\Data\tempFile2.csv", lines);
                Console.Write("\nWould you like to save these changes? (YES or NO): ");
            }
            else if (mode == "d")
            {
                // Skipping the row at index keeps the header and every other vehicle in their
                // order.
                File.WriteAllLines(@"..\..\..\Data\tempFile2.csv", lines.Where((line, i) => i != index));
                Console.Write("\nAre you sure you want to delete this vehicle? (YES or NO): ");
            }
            // Save_file copies the temporary file over the fleet file only when the answer is YES.
            save_key = Console.ReadLine().ToUpper();
        }

        public void Save_file(string save_key)
        {
            // The comparison is exact, so only an upper-case YES saves; any other answer, Y
            // included, leaves the fleet file as it was.
            if (save_key == "YES")
            {
                File.Copy(@"..\..\..\Data\tempFile2.csv", @"..\..\..\Data\fleet.csv", true);
                Console.WriteLine("\nThe fleet has been saved.\n");
            }
            else
            {
                Console.WriteLine("\nNothing has been saved.\n");
            }
        }
    }
}
