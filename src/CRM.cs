namespace TELTAVIOManagement
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    class CRM
    {
        // Holds the YES or NO answer of the delete path; SaveDeletedCustomer acts on it.
        public string save_key_customer = "NO";

        public void GetCustomer(int ID, string mode)
        {
            string[] lines = File.ReadAllLines(@"..\..\..\Data\customers.csv");
            int index = Array.FindIndex(lines, 1, line => line.Split(',')[0] == ID.ToString());
            if (index == -1)
            {
                Console.WriteLine("\nNo customer with ID {0} was found.\n", ID);
                return;
            }
            Console.WriteLine();
            Console.WriteLine(String.Join("", lines[0].Split(',').Select(field => field.PadRight(16))));
            Console.WriteLine(String.Join("", lines[index].Split(',').Select(field => field.PadRight(16))));
            if (mode == "c")
            {
                Console.WriteLine("\nPlease Fill in the Following Fields. All with * are mandatory.\n");
                // The same rules as New Customer: an empty answer, a whole number, or any character
                // that is not a letter or digit, is rejected and the customer is left as it was.
                string[] prompts = { "Title*: ", "First Name*: ", "Last Name*: " };
                string[] names = new string[3];
                for (int i = 0; i < 3; i++)
                {
                    Console.Write(prompts[i]);
                    names[i] = Console.ReadLine();
                    if (names[i] == "" | Int32.TryParse(names[i], out _) | names[i].Any(ch => !Char.IsLetterOrDigit(ch)))
                    {
                        Console.WriteLine("\nInvalid Input.\n");
                        return;
                    }
                }
                Console.Write("Gender*: ");
                string gender = Console.ReadLine().ToLower();
                if (gender != "male" && gender != "female" && gender != "other")
                {
                    Console.WriteLine("\nInvalid Input. - (Valid Input = Male, Female or Other)\n");
                    return;
                }
                Customer.Gender gendering = (Customer.Gender)Enum.Parse(typeof(Customer.Gender), gender, true);
                string dob;
                try
                {
                    Console.Write("D.O.B*: ");
                    dob = Convert.ToDateTime(Console.ReadLine(), new CultureInfo("en-GB")).Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
                catch
                {
                    Console.WriteLine("\nD.O.B in incorrect format. Should be - (dd/MM/yyyy)\n");
                    return;
                }
                // The row keeps its ID. The rewritten file goes to the temporary file first, which
                // is then copied over the customers file.
                lines[index] = String.Join(",", ID, names[0], names[1], names[2], gendering, dob);
                File.WriteAllLines(@"..\..\..\Data\tempFile.csv", lines);
                File.Copy(@"..\..\..\Data\tempFile.csv", @"..\..\..\Data\customers.csv", true);
                Console.WriteLine("\nCustomer {0} has been modified.\n", ID);
            }
            else if (mode == "d")
            {
                Console.Write("\nAre you sure you want to delete this customer? (YES or NO): ");
                save_key_customer = Console.ReadLine().ToUpper();
                // Every other row is written to the temporary file; SaveDeletedCustomer copies it
                // over the customers file only when the answer was YES.
                File.WriteAllLines(@"..\..\..\Data\tempFile.csv", lines.Where((line, i) => i != index));
            }
            else if (mode == "rental")
            {
                Console.Write("\nEnter the registration of the vehicle you would like to rent: ");
                string registration = Console.ReadLine().ToUpper();
                Fleet F = new Fleet();
                Rental R = new Rental();
                // False from Not_Rented means the vehicle already has a rental row.
                if (F.Not_In_Fleet(registration) == true)
                {
                    Console.WriteLine("\nNot in range - Please try another registration.");
                }
                else if (R.Not_Rented(registration) == false)
                {
                    Console.WriteLine("\nCannot rent vehicle, it is currently being rented.");
                }
                else
                {
                    File.AppendAllText(@"..\..\..\Data\rentals.csv", registration + "," + ID + Environment.NewLine);
                    Console.WriteLine("\nVehicle {0} has been rented to customer {1}.", registration, ID);
                }
            }
        }

        public void SaveDeletedCustomer(string save_key)
        {
            if (save_key == "YES")
            {
                File.Copy(@"..\..\..\Data\tempFile.csv", @"..\..\..\Data\customers.csv", true);
                Console.WriteLine("\nCustomer has been deleted.\n");
            }
            else
            {
                Console.WriteLine("\nNo customer was deleted.\n");
            }
        }
    }
}
