/*
 * Runs a console menu over CSV files in a Data folder. At start it creates any file that is
 * missing, writing a header row for customers, fleet and rentals, then loops over a main menu that
 * opens customer, fleet and rental submenus. Each submenu is its own while loop with its own flag:
 * Q clears both that flag and the outer system_run flag, so Main returns, while R clears only the
 * submenu flag. Many failed input checks use break, which leaves the submenu loop and falls back
 * to the main menu. Records are read and written through Customer, CRM, Vehicle, Fleet and Rental;
 * this code gathers and checks input, picks the call and its mode string, and prints messages.
 */
namespace TELTAVIO
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Linq;
    using TELTAVIOManagement;

    /// <summary>
    /// Holds only the entry point and has no fields, so all menu state lives in local flags inside
    /// Main.
    /// </summary>
    class UserInterface
    {
        /// <summary>
        /// args is never read; the program is driven only by lines read from the console and runs
        /// until a Q answer clears system_run.
        /// </summary>
        static void Main(string[] args)
        {
            // Each file is created only when it does not exist, so existing records are never
            // overwritten on start-up. Paths are relative to the current working directory, three
            // folders up, and the Data folder must already exist because File.CreateText does not
            // create directories.
            if (!(File.Exists(@"..\..\..\Data\customers.csv")))
            {
                StreamWriter sw = File.CreateText(@"..\..\..\Data\customers.csv");
                // The header column order is ID, Title, First Name, Last Name, Gender, D.O.B, the
                // same order in which the new-customer branch below collects the fields.
                sw.WriteLine("ID,Title,First Name,Last Name,Gender,D.O.B");
                sw.Close();
            }
            if (!(File.Exists(@"..\..\..\Data\fleet.csv")))
            {
                StreamWriter sw = File.CreateText(@"..\..\..\Data\fleet.csv");
                // Twelve header columns, in the same order as the twelve arguments this code
                // passes to Vehicles when a vehicle is added.
                sw.WriteLine("Registration,Grade,Make,Model,Year,NumSeats,Transmission,Fuel,GPS,SunRoof,DailyRate,Colour");
                sw.Close();
            }
            if (!(File.Exists(@"..\..\..\Data\tempFile.csv")))
            {
                // The temporary files are created empty, with no header row, unlike the three data
                // files.
                StreamWriter sw = File.CreateText(@"..\..\..\Data\tempFile.csv");
                sw.Close();
            }
            if (!(File.Exists(@"..\..\..\Data\tempFile2.csv")))
            {
                StreamWriter sw = File.CreateText(@"..\..\..\Data\tempFile2.csv");
                sw.Close();
            }
            if (!(File.Exists(@"..\..\..\Data\rentals.csv")))
            {
                StreamWriter sw = File.CreateText(@"..\..\..\Data\rentals.csv");
                // Each rental row pairs a vehicle registration with a customer ID.
                sw.WriteLine("Registration,CustomerID");
                sw.Close();
            }
            if (!(File.Exists(@"..\..\..\Data\tempFile3.csv")))
            {
                StreamWriter sw = File.CreateText(@"..\..\..\Data\tempFile3.csv");
                sw.Close();
            }
            try
            {
                // Asks for a window 200 columns wide and 33 rows high. The catch below handles the
                // two exception types this call raises when that size cannot be applied.
                Console.SetWindowSize(200, 33);
            }
            catch (Exception e) when (e is IOException || e is ArgumentOutOfRangeException)
            {
                // The console then keeps its own size.
            }
            // Stays true until Q is chosen from the main menu or from any submenu; R from a
            // submenu leaves it true, so the main menu is shown again.
            bool system_run = true;
            while(system_run == true)
            {
                Console.WriteLine("\n|---- Swift Wheels Hire Operation Menu ----|\n");
                Console.WriteLine("Press the --- Q --- key to exit at anytime.");
                Console.WriteLine("Press --- R --- to return to previous menu.\n");
                Console.WriteLine("Please Enter a character corresponding to the options below:\n");
                Console.WriteLine("a --> Customer Management.");
                Console.WriteLine("b --> Fleet Management.");
                Console.WriteLine("c --> Rental Management.\n");
                string primary_choice = Console.ReadLine();
                // Lower-casing makes "A" and "a" pick the same option, so every comparison below
                // is written in lower case.
                primary_choice = primary_choice.ToLower();
                if (primary_choice == "a")
                {
                    // cm_go keeps the customer submenu repeating after each action; a break inside
                    // the branches below also ends this loop and goes back to the main menu.
                    bool cm_go = true;
                    while(cm_go== true)
                    {
                        Console.WriteLine("\n|---- a) Customer Management ----|\n");
                        Console.WriteLine("a --> Display Customers");
                        Console.WriteLine("b --> New Customer");
                        Console.WriteLine("c --> Modify Customer");
                        Console.WriteLine("d --> Delete Customer");
                        string customer_management = Console.ReadLine();
                        customer_management = customer_management.ToLower();
                        if(customer_management == "a")
                        {
                            // A new Customer is made only to call its display method.
                            Customer c = new Customer();
                            c.Customer_Display();
                        }else if (customer_management == "b")
                        {
                            // The fields are asked for one at a time, and the first failed check
                            // stops the whole entry, so later prompts are never shown.
                            Console.WriteLine("\nPlease Fill in the Following Fields. All with * are mandatory.\n");
                            Customer c = new Customer();
                            Console.Write("Title*: ");
                            string title = Console.ReadLine();
                            // Rejects a title that is wholly a whole number, for example "123";
                            // "Mr2" passes here and also passes the letter-or-digit check below,
                            // because digits are allowed there.
                            bool num = Int32.TryParse(title, out _);
                            if (num == true)
                            {
                                Console.WriteLine("\nInvalid Input.\n");
                                // This break ends the customer-management loop, not just this
                                // branch, so the user returns to the main menu and nothing is
                                // saved.
                                break;
                            }
                            // Any character that is not a letter or digit is rejected, including
                            // spaces and punctuation, so "Mrs." fails. An empty title is rejected
                            // too, as the field is mandatory.
                            bool title_check = title == "" | title.Any(ch => !Char.IsLetterOrDigit(ch));
                            if (title_check == true)
                            {
                                Console.WriteLine("\nInvalid Input.\n");
                                break;
                            }
                            Console.Write("First Name*: ");
                            string first_Name = Console.ReadLine();
                            // The same two checks as for the title: a name such as "42" fails
                            // here, while "Ann" passes both checks.
                            bool name_num = Int32.TryParse(first_Name, out _);
                            if (name_num == true)
                            {
                                Console.WriteLine("\nInvalid Input.\n");
                                break;
                            }
                            // The single | evaluates both sides. For "" the Any call finds no
                            // characters and returns false, so the empty test on the left is what
                            // rejects a blank name.
                            bool first_check = first_Name == "" | first_Name.Any(ch => !Char.IsLetterOrDigit(ch));
                            if (first_check == true)
                            {
                                Console.WriteLine("\nInvalid Input.\n");
                                break;
                            }
                            Console.Write("Last Name*: ");
                            string last_Name = Console.ReadLine();
                            // Last name follows the same rules as the first name, with the same
                            // break back to the main menu on failure.
                            bool name_num2 = Int32.TryParse(last_Name, out _);
                            if (name_num2 == true)
                            {
                                Console.WriteLine("\nInvalid Input.\n");
                                break;
                            }
                            bool last_check = last_Name == "" | last_Name.Any(ch => !Char.IsLetterOrDigit(ch));
                            if (last_check == true)
                            {
                                Console.WriteLine("\nInvalid Input.\n");
                                break;
                            }
                            Console.Write("Gender*: ");
                            // Gender is compared in lower case, so "MALE", "Male" and "male" are
                            // all accepted.
                            string gender = Console.ReadLine();
                            gender = gender.ToLower();
                            // An unknown gender only prints this message; there is no break, so
                            // the customer submenu is shown again and no customer is saved.
                            if (gender != "male" && gender != "female" && gender != "other")
                            {
                                Console.WriteLine("\nInvalid Input. - (Valid Input = Male, Female or Other)\n");
                            }
                            else
                            {
                                // The mapped text uses capital first letters because the
                                // Enum.TryParse overload used below compares names
                                // case-sensitively.
                                if(gender == "male")
                                {
                                    gender = "Male";
                                }
                                else if(gender =="female")
                                {
                                    gender = "Female";
                                }
                                else
                                {
                                    gender = "Other";
                                }
                                // The bool result is ignored. If parsing failed, gendering would
                                // hold the default value of Customer.Gender.
                                Enum.TryParse(gender,out Customer.Gender gendering);
                                // The bare catch covers both reading the date and the Consumer
                                // call, so any exception from either prints the date-format
                                // message.
                                try
                                {
                                    Console.Write("D.O.B*: ");
                                    // Convert.ToDateTime parses day first with the en-GB culture,
                                    // whatever the machine's culture, and throws FormatException on
                                    // unreadable text. The catch below turns that into the format
                                    // message.
                                    DateTime date = Convert.ToDateTime(Console.ReadLine(), new CultureInfo("en-GB"));
                                    // Drops any time part, so "05/03/1990 14:30" becomes 5 March
                                    // 1990 at midnight and is stored as "05/03/1990".
                                    date = date.Date;
                                    // The invariant culture keeps "/" as the date separator, so the
                                    // stored text is the same on every machine.
                                    c.Consumer(title, first_Name, last_Name, gendering, date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                                }
                                catch
                                {
                                    Console.WriteLine("\nD.O.B in incorrect format. Should be - (dd/MM/yyyy)\n");
                                }
                            }
                        }else if(customer_management == "c")
                        {
                            // "c" is the mode string GetCustomer receives for modify; the delete
                            // branch passes "d" and rental management passes "rental" to the same
                            // method.
                            string modify = "c";
                            int result;
                            CRM updatecustomer = new CRM();
                            Console.Write("What is the ID number of the customer you would like to modify? ");
                            string remember = Console.ReadLine();
                            // Int32.TryParse accepts a sign and surrounding spaces, so "12", " 12
                            // " and "-3" all reach GetCustomer, while "12a" and "" do not.
                            bool converter = Int32.TryParse(remember, out result);
                            if (converter == true)
                            {
                                updatecustomer.GetCustomer(result, modify);
                            }
                            else
                            {
                                // Whatever ID_gate yields, the same message is printed and break
                                // returns to the main menu.
                                bool ID_gate = remember.Any(ch => !Char.IsLetterOrDigit(ch));
                                if (ID_gate == true)
                                {
                                    Console.WriteLine("\nInvalid Input. Input can only be numeric.\n");
                                    break;
                                }
                                Console.WriteLine("\nInvalid Input. Input can only be numeric.\n");
                                break;
                            }
                        } else if(customer_management == "d")
                        {
                            // "d" selects the delete mode of GetCustomer.
                            string delete = "d";
                            CRM deletecustomer = new CRM();
                            Console.Write("What is the ID number of the customer you would like to delete? ");
                            string remember = Console.ReadLine();
                            bool converter = Int32.TryParse(remember, out int result);
                            if (converter == true)
                            {
                                // The field is set to "NO" before the lookup. SaveDeletedCustomer
                                // receives the field's value as read after GetCustomer returns, so
                                // this call order must stay as it is.
                                deletecustomer.save_key_customer = "NO";
                                deletecustomer.GetCustomer(result, delete);
                                // The save runs only after GetCustomer has run in delete mode on
                                // this same CRM instance, since that instance's field is what gets
                                // passed in.
                                deletecustomer.SaveDeletedCustomer(deletecustomer.save_key_customer);
                            }
                            else
                            {
                                bool ID_gate = remember.Any(ch => !Char.IsLetterOrDigit(ch));
                                if(ID_gate == true)
                                {
                                    Console.WriteLine("\nInvalid Input. Input can only be numeric.\n");
                                    break;
                                }
                                Console.WriteLine("\nInvalid Input. Input can only be numeric.\n");
                                break;
                            }
                        }else if (customer_management == "Q" | customer_management == "q")
                        {
                            // Clearing both flags ends this submenu loop and then the outer loop,
                            // so Main returns and the program exits.
                            cm_go = false;
                            system_run = false;
                        }else if(customer_management == "R" | customer_management == "r")
                        {
                            // Only the submenu flag is cleared; system_run stays true, so the main
                            // menu prints next.
                            system_run = true;
                            cm_go = false;
                        }
                        else
                        {
                            // No break here, so an unknown option shows the customer submenu
                            // again.
                            Console.WriteLine("\nPlease Enter Valid Input. Valid options are listed from (a to d).\n");
                        }
                    }
                }else if (primary_choice=="b")
                {
                    // Works like the customer submenu: fm_go repeats the fleet menu, and break
                    // inside a branch returns to the main menu.
                    bool fm_go = true;
                    while(fm_go == true)
                    {
                        Console.WriteLine("\n|---- b) Fleet Management ----|\n");
                        Console.WriteLine("a --> Display Fleet");
                        Console.WriteLine("b --> New Vehicle");
                        Console.WriteLine("c --> Modify Vehicle");
                        Console.WriteLine("d --> Delete Vehicle");
                        string fleet_management = Console.ReadLine();
                        fleet_management = fleet_management.ToLower();
                        if (fleet_management == "a")
                        {
                            // A new Vehicle is made only to call its display method.
                            Vehicle v = new Vehicle();
                            v.Vehicle_Display();
                        }else if (fleet_management == "b")
                        {
                            Console.WriteLine("\nPlease Fill in the Following Fields. All with * are mandatory.\n");
                            Vehicle v = new Vehicle();
                            // This Fleet instance is used only for the duplicate-registration
                            // check.
                            Fleet f = new Fleet();
                            Console.Write("Registration*: ");
                            string registration = Console.ReadLine();
                            // Upper-casing lets "123abc" be entered and kept as "123ABC", which
                            // the pattern check below requires.
                            registration = registration.ToUpper();
                            // This duplicate check runs before the format checks, on the
                            // upper-cased text.
                            bool check_empty = f.Not_In_Fleet(registration);
                            // Not_In_Fleet returning false means the registration is already
                            // listed, so adding stops and the user goes back to the main menu.
                            if (check_empty == false)
                            {
                                Console.WriteLine("Cannot add vehicle. This registration is already existent in the system.");
                                break;
                            }
                            // The length, character and pattern checks each give their own
                            // message: "1234ABC" fails on length, "12-ABC" on a special character,
                            // and "ABC123" on the pattern.
                            if (registration.Length > 6)
                            {
                                Console.WriteLine("\nInvalid Input. Input cannot be greater than 6 characters.\n");
                                break;
                            }
                            bool check = registration.Any(ch => !Char.IsLetterOrDigit(ch));
                            if (check == true)
                            {
                                Console.WriteLine("\nInvalid Input. Input cannot have any special characters.\n");
                                break;
                            }
                            // The anchored pattern needs exactly three digits and then three
                            // capital letters A to Z, six characters in total.
                            bool regex = Regex.IsMatch(registration,"^[0-9]{3}[A-Z]{3}$");
                            if (regex == false)
                            {
                                Console.WriteLine("\nInvalid Input. Input must be 3 numbers followed by 3 letters.\n");
                                break;
                            }
                            Console.Write("Make*: ");
                            // Make and model are not checked, so any text, including an empty
                            // line, is accepted.
                            string make = Console.ReadLine();
                            Console.Write("Model*: ");
                            string model = Console.ReadLine();
                            Console.Write("Year*: ");
                            string year = Console.ReadLine();
                            // Both checks must pass: "2020" is accepted, while " 2020" and "-2020"
                            // fail the character check and "20x0" fails TryParse. No range is
                            // checked, so "0" is accepted.
                            bool year_bool = Int32.TryParse(year, out _);
                            bool year_check = year.Any(ch => !Char.IsLetterOrDigit(ch));
                            if (year_bool == false | year_check == true)
                            {
                                Console.WriteLine("\nInvalid Input. Input can only be numeric.\n");
                                break;
                            }
                            // Converts the same text TryParse has just accepted, using the same
                            // current culture.
                            int Year = Convert.ToInt32(year);
                            Console.Write("Vehicle Grade* (Economy, Family, Commercial, Luxury or Custom): ");
                            Vehicle.VehicleGrade grade;
                            
                            string vehicle_grade = Console.ReadLine();
                            vehicle_grade = vehicle_grade.ToLower();
                            // Grade is compared in lower case; anything other than the five names
                            // stops the entry with a break.
                            if (vehicle_grade != "economy" && vehicle_grade != "family" && vehicle_grade != "commercial" && vehicle_grade != "luxury" && vehicle_grade != "custom")
                            {
                                Console.WriteLine("\nInvalid invput. Valid inputs are - (Economy, Family, Commercial, Luxury or Custom)");
                                break;
                            }
                            else
                            {
                                // The capitalised spelling is what the case-sensitive
                                // Enum.TryParse below needs to match the VehicleGrade names.
                                if (vehicle_grade == "economy")
                                {
                                    vehicle_grade = "Economy";
                                }
                                else if (vehicle_grade == "family")
                                {
                                    vehicle_grade = "Family";
                                }
                                else if (vehicle_grade == "commercial")
                                {
                                    vehicle_grade = "Commercial";
                                }
                                else if (vehicle_grade == "luxury")
                                {
                                    vehicle_grade = "Luxury";
                                }
                                else if (vehicle_grade == "custom")
                                {
                                    vehicle_grade = "Custom";
                                }
                            }
                            
                            // The bool result is ignored, and grade drives the branch chosen
                            // below.
                            Enum.TryParse(vehicle_grade, out grade);
                            // Defaults for the preset grades: 4 seats, colour Black, and a base
                            // daily rate of 50 that each grade adds to. Economy stays at 50,
                            // Family becomes 80, Commercial 120 and Luxury 130.
                            int NumbSeats = 4;
                            Double Drate = 50.00;
                            string Colour = "Black";
                            if (grade == Vehicle.VehicleGrade.Economy)
                            {
                                // The ninth and tenth arguments are GPS and sunroof, in that
                                // order, as the custom branch shows, where the GPS answer sets the
                                // first flag and the sunroof answer the second.
                                v.Vehicles(registration, grade, make, model, Year, NumbSeats, Vehicle.TransmissionType.Automatic, Vehicle.FuelType.Petrol, false, false, Drate, Colour);
                            }
                            else if (grade == Vehicle.VehicleGrade.Family)
                            {
                                Drate += 30;
                                // Family: 50 + 30 = 80 a day, manual petrol, with no GPS or
                                // sunroof.
                                v.Vehicles(registration, grade, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Petrol, false, false, Drate, Colour);
                            }
                            else if (grade == Vehicle.VehicleGrade.Commercial)
                            {
                                Drate += 70;
                                // Commercial: 50 + 70 = 120 a day, manual petrol, and the only
                                // preset with both GPS and sunroof.
                                v.Vehicles(registration, grade, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Petrol, true, true, Drate, Colour);
                            }
                            else if (grade == Vehicle.VehicleGrade.Luxury)
                            {
                                Drate += 80;
                                // Luxury: 50 + 80 = 130 a day, the only preset using diesel.
                                v.Vehicles(registration, grade, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Diesel, false, false, Drate, Colour);
                            }
                            else if (grade == Vehicle.VehicleGrade.Custom)
                            {
                                // Custom asks again for one of the four other grades. That second
                                // grade, gradeC, is what gets stored, so no vehicle is saved with
                                // grade Custom.
                                Console.Write("Vehicle Grade* (Economy, Family, Commercial, Luxury): ");
                                Vehicle.VehicleGrade gradeC;
                                string vehicle_gradeC = Console.ReadLine();
                                vehicle_gradeC = vehicle_gradeC.ToLower();
                                if (vehicle_gradeC != "economy" && vehicle_gradeC != "family" && vehicle_gradeC != "commercial" && vehicle_gradeC != "luxury")
                                {
                                    Console.WriteLine("Invalid invput. Valid inputs are - (Economy, Family, Commercial or Luxury)");
                                    break;
                                }
                                else
                                {
                                    if (vehicle_gradeC == "economy")
                                    {
                                        vehicle_gradeC = "Economy";
                                    }
                                    else if (vehicle_gradeC == "family")
                                    {
                                        vehicle_gradeC = "Family";
                                    }
                                    else if (vehicle_gradeC == "commercial")
                                    {
                                        vehicle_gradeC = "Commercial";
                                    }
                                    else if (vehicle_gradeC == "luxury")
                                    {
                                        vehicle_gradeC = "Luxury";
                                    }
                                }
                                // The bool result is ignored; gradeC is passed to every Vehicles
                                // call in the custom tree below.
                                Enum.TryParse(vehicle_gradeC, out gradeC);
                                Console.Write("Number of Seats*: ");
                                string NumbSeatsC = Console.ReadLine();
                                // Seats use the same two checks as the year: "7" passes, while
                                // "+7", " 7" and "seven" fail. A value of 0 is accepted.
                                bool NumbSeatsCB = Int32.TryParse(NumbSeatsC, out _);
                                bool NumbSeatsCC = NumbSeatsC.Any(ch => !Char.IsLetterOrDigit(ch));
                                if (NumbSeatsCB == false | NumbSeatsCC == true)
                                {
                                    Console.WriteLine("\nInvalid Input. Input can only be numeric.\n");
                                    break;
                                }
                                NumbSeats = Convert.ToInt32(NumbSeatsC);
                                Console.Write("Daily Rate*: ");
                                string DrateC = Console.ReadLine();
                                // Int32.TryParse means the daily rate must be a whole number:
                                // "49.99" fails both TryParse and the character check, and "55" is
                                // stored as 55.0.
                                bool DrateCB = Int32.TryParse(DrateC, out _);
                                bool DrateCC = DrateC.Any(ch => !Char.IsLetterOrDigit(ch));
                                if (DrateCB == false | DrateCC == true)
                                {
                                    Console.WriteLine("\nInvalid Input. Input can only be numeric.\n");
                                    break;
                                }
                                // Replaces the default rate of 50 entirely; nothing is added to it
                                // for the custom grade.
                                Drate = Convert.ToDouble(DrateC);
                                Console.Write("Colour: ");
                                string colourC = Console.ReadLine();
                                // Colour is rejected when it is wholly a number or contains a
                                // non-letter-or-digit. "Red2" passes, and an empty line passes
                                // too, because TryParse fails on it and Any finds nothing.
                                bool colourB = Int32.TryParse(colourC, out _);
                                bool colourCC = colourC.Any(ch => !Char.IsLetterOrDigit(ch));
                                if (colourB == true | colourCC == true)
                                {
                                    Console.WriteLine("\nInvalid Input. Input can only be letters.\n");
                                    break;
                                }
                                // Replaces the default Black with the entered text, which may be
                                // empty.
                                Colour = colourC;
                                // The remaining answers walk a fixed tree: transmission, then
                                // fuel, then GPS, then sunroof. Transmission and fuel are
                                // lower-cased and GPS and sunroof upper-cased, and each unmatched
                                // answer prints a message and breaks to the main menu with nothing
                                // saved.
                                Console.Write("Transmission - (Manual or Automatic): ");
                                string TransmTypeC = Console.ReadLine();
                                TransmTypeC = TransmTypeC.ToLower();
                                if (TransmTypeC == "manual")
                                {
                                    Console.Write("Fuel Type: ");
                                    string FuelTypeC = Console.ReadLine();
                                    FuelTypeC = FuelTypeC.ToLower();
                                    // Only petrol and diesel are offered; any other fuel falls to
                                    // the final else of this manual branch.
                                    if (FuelTypeC == "petrol")
                                    {
                                        Console.Write("GPS (YES or NO): ");
                                        string GPSC = Console.ReadLine();
                                        // Upper-casing means "yes", "Yes" and "YES" all count as
                                        // YES.
                                        GPSC = GPSC.ToUpper();
                                        if (GPSC == "YES")
                                        {
                                            Console.Write("Sunroof (YES or NO): ");
                                            string SunroofC = Console.ReadLine();
                                            SunroofC = SunroofC.ToUpper();
                                            if (SunroofC == "YES")
                                            {
                                                // Manual, petrol, GPS on and sunroof on.
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Petrol, true, true, Drate, Colour);
                                            }
                                            else if (SunroofC == "NO")
                                            {
                                                // Manual, petrol, GPS on and no sunroof.
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Petrol, true, false, Drate, Colour);
                                            }
                                            else 
                                            {
                                                Console.WriteLine("Invalid Input Sunroof");
                                                break;
                                            }
                                        }
                                        else if (GPSC == "NO")
                                        {
                                            Console.Write("Sunroof (YES or NO): ");
                                            string SunroofC = Console.ReadLine();
                                            SunroofC = SunroofC.ToUpper();
                                            if (SunroofC == "YES")
                                            {
                                                // Manual, petrol, no GPS and sunroof on.
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Petrol, false, true, Drate, Colour);
                                            }
                                            else if (SunroofC == "NO")
                                            {
                                                // Manual, petrol, neither GPS nor sunroof.
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Petrol, false, false, Drate, Colour);
                                            } 
                                            else 
                                            {
                                                Console.WriteLine("Invalid Input Sunroof");
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            Console.WriteLine("Invalid Input GPS");
                                            break;
                                        }
                                    }
                                    else if (FuelTypeC == "diesel")
                                    {
                                        Console.Write("\nGPS (YES or NO): ");
                                        string GPSC = Console.ReadLine();
                                        GPSC = GPSC.ToUpper();
                                        if (GPSC == "YES")
                                        {
                                            Console.Write("Sunroof (YES or NO): ");
                                            string SunroofC = Console.ReadLine();
                                            SunroofC = SunroofC.ToUpper();
                                            if (SunroofC == "YES")
                                            {
                                                // Manual, diesel, GPS on and sunroof on.
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Diesel, true, true, Drate, Colour);
                                            }
                                            else if (SunroofC == "NO")
                                            {
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Diesel, true, false, Drate, Colour);
                                            } 
                                            else 
                                            {
                                                Console.WriteLine("Invalid Input Sunroof");
                                                break;
                                            }
                                        }
                                        else if (GPSC == "NO")
                                        {
                                            Console.Write("Sunroof (YES or NO): ");
                                            string SunroofC = Console.ReadLine();
                                            SunroofC = SunroofC.ToUpper();
                                            if (SunroofC == "YES")
                                            {
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Diesel, false, true, Drate, Colour);
                                            }
                                            else if (SunroofC == "NO")
                                            {
                                                // Manual, diesel, neither GPS nor sunroof.
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Manual, Vehicle.FuelType.Diesel, false, false, Drate, Colour);
                                            }
                                            else
                                            {
                                                Console.WriteLine("Invalid Input Sunroof");
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            Console.WriteLine("Invalid Input GPS");
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine("Invalid Input Fuel Type");
                                        break;
                                    }
                                }
                                else if (TransmTypeC == "automatic")
                                {
                                    Console.Write("Fuel Type: ");
                                    string FuelTypeC = Console.ReadLine();
                                    FuelTypeC = FuelTypeC.ToLower();
                                    if (FuelTypeC == "petrol")
                                    {
                                        Console.Write("GPS (YES or NO): ");
                                        string GPSC = Console.ReadLine();
                                        GPSC = GPSC.ToUpper();
                                        if (GPSC == "YES")
                                        {
                                            Console.Write("Sunroof (YES or NO): ");
                                            string SunroofC = Console.ReadLine();
                                            SunroofC = SunroofC.ToUpper();
                                            if (SunroofC == "YES")
                                            {
                                                // Automatic, petrol, GPS on and sunroof on.
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Automatic, Vehicle.FuelType.Petrol, true, true, Drate, Colour);
                                            }
                                            else if (SunroofC == "NO")
                                            {
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Automatic, Vehicle.FuelType.Petrol, true, false, Drate, Colour);
                                            } 
                                            else 
                                            {
                                                Console.WriteLine("Invalid Input Sunroof");
                                                break;
                                            }
                                        }
                                        else if (GPSC == "NO")
                                        {
                                            Console.Write("Sunroof (YES or NO): ");
                                            string SunroofC = Console.ReadLine();
                                            SunroofC = SunroofC.ToUpper();
                                            if (SunroofC == "YES")
                                            {
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Automatic, Vehicle.FuelType.Petrol, false, true, Drate, Colour);
                                            }
                                            else if (SunroofC == "NO")
                                            {
                                                // Automatic, petrol, neither GPS nor sunroof.
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Automatic, Vehicle.FuelType.Petrol, false, false, Drate, Colour);
                                            }
                                            else 
                                            {
                                                Console.WriteLine("Invalid Input Sunroof");
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            Console.WriteLine("Invalid Input GPS");
                                            break;
                                        }
                                    }
                                    else if (FuelTypeC == "diesel")
                                    {
                                        Console.Write("GPS (YES or NO): ");
                                        string GPSC = Console.ReadLine();
                                        GPSC = GPSC.ToUpper();
                                        if (GPSC == "YES")
                                        {
                                            Console.Write("Sunroof (YES or NO): ");
                                            string SunroofC = Console.ReadLine();
                                            SunroofC = SunroofC.ToUpper();
                                            if (SunroofC == "YES")
                                            {
                                                // Automatic, diesel, GPS on and sunroof on.
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Automatic, Vehicle.FuelType.Diesel, true, true, Drate, Colour);
                                            }
                                            else if (SunroofC == "NO")
                                            {
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Automatic, Vehicle.FuelType.Diesel, true, false, Drate, Colour);
                                            } 
                                            else 
                                            {
                                                Console.WriteLine("Invalid Input Sunroof");
                                                break;
                                            }
                                        }
                                        else if (GPSC == "NO")
                                        {
                                            Console.Write("Sunroof (YES or NO): ");
                                            string SunroofC = Console.ReadLine();
                                            SunroofC = SunroofC.ToUpper();
                                            if (SunroofC == "YES")
                                            {
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Automatic, Vehicle.FuelType.Diesel, false, true, Drate, Colour);
                                            }
                                            else if (SunroofC == "NO")
                                            {
                                                // Automatic, diesel, neither GPS nor sunroof.
                                                v.Vehicles(registration, gradeC, make, model, Year, NumbSeats, Vehicle.TransmissionType.Automatic, Vehicle.FuelType.Diesel, false, false, Drate, Colour);
                                            }
                                            else 
                                            {
                                                Console.WriteLine("Invalid Input Sunroof");
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            Console.WriteLine("Invalid Input GPS");
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine("Invalid Input Fuel Type");
                                        break;
                                    }
                                }
                                else
                                {
                                    // Any transmission other than manual or automatic ends the
                                    // entry here.
                                    Console.WriteLine("Invalid Input Transmission");
                                    break;
                                }
                            }
                            else
                            {
                                // Reached only when grade matches none of the five members tested
                                // above.
                                Console.WriteLine("Invalid Vehicle Grade");
                                break;
                            }
                        }else if (fleet_management == "c")
                        {

                            // Modify and delete rely on Modify_or_Delete to find the vehicle and to
                            // act on it; "c" and "d" pick the action.
                            Fleet mod = new Fleet();
                            Console.Write("What is the Registration of the vehicle you would like to modify? ");
                            string regist = Console.ReadLine();
                            // Upper-cased so the entered registration has the same case as the
                            // stored, upper-cased registrations.
                            regist = regist.ToUpper();
                            // The bare catch turns any exception from Modify_or_Delete or
                            // Save_file into the registration message and then breaks back to the
                            // main menu.
                            try
                            {
                                // save_key is reset to "NO" before the modify call, and Save_file
                                // receives the field as it stands after Modify_or_Delete returns,
                                // so these three statements must keep this order.
                                mod.save_key = "NO";
                                mod.Modify_or_Delete(regist, "c");
                                mod.Save_file(mod.save_key);
                            }
                            catch
                            {
                                Console.WriteLine("Invalid Registration, Please input Registration in Range.");
                                break;
                            }
                        } else if(fleet_management == "d")
                        {
                            Fleet del = new Fleet();
                            Console.Write("What is the Registration of the vehicle you would like to delete? ");
                            string regist = Console.ReadLine();
                            // Upper-cased for the same reason as in modify.
                            regist = regist.ToUpper();
                            try
                            {
                                // The "d" mode of Modify_or_Delete handles delete. Save_file then
                                // writes according to del.save_key.
                                del.Modify_or_Delete(regist, "d");
                                del.Save_file(del.save_key);
                            }
                            catch
                            {
                                Console.WriteLine("Invalid Registration, Please input Registration in Range.");
                                break;
                            }
                        } else if (fleet_management == "q")
                        {
                            fm_go = false;
                            system_run = false;
                        } else if(fleet_management == "r")
                        {
                            // Only the fleet flag is cleared, so the main menu prints again.
                            system_run = true;
                            fm_go = false;
                        }
                        else
                        {
                            // No break, so an unknown option shows the fleet submenu again.
                            Console.WriteLine("\nPlease Enter Valid Input.\n");
                        }
                    }
                }
                else if (primary_choice == "c")
                {
                    // rec repeats the rental submenu; unlike the other submenus, none of its
                    // branches break out early.
                    bool rec = true;
                    while (rec == true)
                    {
                        Console.WriteLine("\n|---- c) Rental Management ----|\n");
                        Console.WriteLine("a --> Display Rented Vehicles");
                        Console.WriteLine("b --> Return Vehicle");
                        Console.WriteLine("c --> Rent a Vehicle");
                        Console.WriteLine("d --> Search Vehicle");
                        string rental_management = Console.ReadLine();
                        rental_management = rental_management.ToLower();
                        if (rental_management == "a")
                        {
                            Rental R = new Rental();
                            // A new Rental is made only to list the current rentals.
                            R.Rentals_read();
                        }
                        else if (rental_management == "b")
                        {
                            Console.Write("\nEnter the registration of the vehicle you would like to return: ");
                            string Returner = Console.ReadLine();
                            // Upper-cased so the lookups use the same case as the stored
                            // registrations.
                            Returner = Returner.ToUpper();
                            Fleet F = new Fleet();
                            // Not_In_Fleet returning true means the registration is not in the
                            // fleet, so no rental lookup is made.
                            bool not_in_fleet = F.Not_In_Fleet(Returner);
                            if (not_in_fleet == true)
                            {
                                Console.WriteLine("\nNot in range - Please try another registration.");
                            }
                            else if (not_in_fleet == false)
                            {
                                Rental Returned = new Rental();
                                // Not_Rented returning true means the registration has no
                                // rental row, so there is nothing to return.
                                bool not_rented = Returned.Not_Rented(Returner);
                                if (not_rented == true)
                                {
                                    Console.WriteLine("\nCannot return vehicle, it is currently not being rented.");
                                }
                                else if (not_rented == false)
                                {
                                    // The rental row is removed by registration, and the
                                    // confirmation prints after it.
                                    Returned.Remove_Rental_ID(Returner);
                                    Console.WriteLine("\nVehicle {0} has been returned.", Returner);
                                }
                            }
                        }
                        else if (rental_management == "c")
                        {
                            // Convert.ToInt32 throws FormatException for text such as "abc" and
                            // OverflowException for values such as "99999999999"; both, and any
                            // exception from GetCustomer, end in the single message below.
                            try 
                            {
                                Console.Write("\nType in the ID of the customer you would like to rent a vehicle to: ");
                                int ID = Convert.ToInt32(Console.ReadLine());
                                CRM C = new CRM();
                                // "rental" is the third mode string passed to GetCustomer,
                                // alongside "c" and "d" in the customer submenu.
                                C.GetCustomer(ID, "rental");
                            }
                            catch 
                            {
                                Console.WriteLine("Enter valid numerical ID input.");
                            }
                        } else if (rental_management == "d")
                        {
                            Rental R = new Rental();
                            Console.Write("\nEnter what you would like to search: ");
                            string Search_Term = Console.ReadLine();
                            // The search text is passed exactly as typed, with no case change or
                            // check.
                            R.Search_Term_Process(Search_Term);
                        }else if(rental_management == "q")
                        {
                            rec = false;
                            // q clears both flags, as in the other submenus, so Main returns.
                            system_run = false;
                        } else if(rental_management == "r")
                        {
                            // Only rec is cleared; system_run is still true, so the main menu
                            // follows.
                            rec = false;
                        }
                        else
                        {
                            // No break, so an unknown option shows the rental submenu again.
                            Console.WriteLine("\nPlease Enter Valid Input.\n");
                        }
                    }
                }
                else if(primary_choice == "Q" | primary_choice == "q")
                {
                    system_run = false;
                }
                else
                {
                    // An unknown main option prints this message and the main menu repeats.
                    Console.WriteLine("\nPlease Enter Valid Input. Options are listed from (a to c).\n");
                }
            } 
        }
    }
}
