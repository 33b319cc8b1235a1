/*
 * Runs the program end to end through Desk, with menu keystrokes as input and assertions on the
 * printed output and the CSV files left behind. Most tests start from Seeded, where customer IDs 1
 * and 5 leave a gap and 456DEF is already rented. This lets ID assignment and the rented checks be
 * exercised. The rejection tests then check that each file still equals its seeded text.
 */
namespace TELTAVIO.Tests
{
    using System.Text.RegularExpressions;
    using Xunit;

    public class JobTests
    {
        /// <summary>
        /// With IDs 1 and 5, the next customer gets 6, one above the highest, not 3.
        /// </summary>
        const string Customers = "ID,Title,First Name,Last Name,Gender,D.O.B\n1,Mr,John,Smith,Male,15/03/1990\n5,Ms,Ann,Lee,Female,01/02/1985\n";
        const string Fleet = "Registration,Grade,Make,Model,Year,NumSeats,Transmission,Fuel,GPS,SunRoof,DailyRate,Colour\n"
            + "123ABC,Family,Ford,Focus,2020,4,Manual,Petrol,False,False,80,Black\n456DEF,Luxury,Audi,A8,2022,4,Manual,Diesel,False,False,130,Black\n";
        const string Rentals = "Registration,CustomerID\n456DEF,5\n";

        // Two customers, two vehicles, and 456DEF rented to customer 5.
        static Desk Seeded()
        {
            var desk = new Desk();
            desk.Write("customers.csv", Customers);
            desk.Write("fleet.csv", Fleet);
            desk.Write("rentals.csv", Rentals);
            return desk;
        }

        [Fact]
        public void Start_creates_the_data_files_and_R_returns_and_Q_quits()
        {
            var desk = new Desk();
            // Each submenu is left with r, so the operation menu shows at the start and after each
            // of the three returns, four times in all.
            string output = desk.Run("a\nr\nb\nr\nc\nr\nq\n");
            Assert.Equal(4, Regex.Matches(output, "Operation Menu").Count);
            // Starting with no files creates each one holding only its header row.
            Assert.Equal("ID,Title,First Name,Last Name,Gender,D.O.B\n", desk.Read("customers.csv"));
            Assert.StartsWith("Registration,Grade,Make", desk.Read("fleet.csv"));
            Assert.Equal("Registration,CustomerID\n", desk.Read("rentals.csv"));
            desk.Run("b\nq\n");
        }

        [Fact]
        public void Display_customers()
        {
            Assert.Matches(@"5\s+Ms\s+Ann\s+Lee", Seeded().Run("a\na\nq\n"));
        }

        [Fact]
        public void New_customer_gets_an_ID_above_the_highest()
        {
            var desk = Seeded();
            // Amy gets ID 6 from a highest ID of 5, and 2/3/1999 is read day first and written
            // back padded as 02/03/1999.
            Assert.Contains("ID 6", desk.Run("a\nb\nDr\nAmy\nWong\nfemale\n2/3/1999\nq\n"));
            // A month-first machine culture still reads the D.O.B day first.
            desk.Run("a\nb\nMr\nTom\nHill\nmale\n25/12/2001\nq\n", "en_US.UTF-8");
            Assert.Equal(Customers + "6,Dr,Amy,Wong,Female,02/03/1999\n7,Mr,Tom,Hill,Male,25/12/2001\n", desk.Read("customers.csv"));
        }

        [Fact]
        public void Modify_customer()
        {
            var desk = Seeded();
            // OTHER is accepted whatever its case and stored as Other; 31/01/2000 is only a date
            // when read day first, which the en_US run checks.
            desk.Run("a\nc\n1\nMrs\nJane\nDoe\nOTHER\n31/01/2000\nq\n", "en_US.UTF-8");
            Assert.Equal(Customers.Replace("1,Mr,John,Smith,Male,15/03/1990", "1,Mrs,Jane,Doe,Other,31/01/2000"), desk.Read("customers.csv"));
        }

        [Fact]
        public void Delete_customer()
        {
            var desk = Seeded();
            // The answer is upper-cased before the check, so a lower-case yes deletes.
            desk.Run("a\nd\n1\nyes\nq\n");
            Assert.Equal(Customers.Replace("1,Mr,John,Smith,Male,15/03/1990\n", ""), desk.Read("customers.csv"));
        }

        [Fact]
        public void Rejected_customer_input_changes_nothing()
        {
            var desk = Seeded();
            // A title with a symbol, a bad gender in Modify, an unknown ID, and a delete answered NO.
            string output = desk.Run("a\nb\nMrs.\na\nc\n1\nMr\nJohn\nSmith\nunknown\nd\n9\nd\n1\nno\nq\n");
            Assert.Contains("Invalid Input. - (Valid Input = Male, Female or Other)", output);
            Assert.Contains("No customer with ID 9 was found.", output);
            // Both the unknown ID 9 and the NO answer end without a delete, so the message appears
            // twice.
            Assert.Equal(2, Regex.Matches(output, "No customer was deleted.").Count);
            Assert.Equal(Customers, desk.Read("customers.csv"));
        }

        [Fact]
        public void Display_fleet()
        {
            Assert.Matches(@"456DEF\s+Luxury\s+Audi\s+A8", Seeded().Run("b\na\nq\n"));
        }

        [Fact]
        public void New_vehicle_of_a_fixed_grade_and_a_custom_one()
        {
            var desk = Seeded();
            // The expected rows show 789ghi upper-cased, economy filling every later column with
            // the grade's values, and custom taking each answer as typed.
            desk.Run("b\nb\n789ghi\nToyota\nYaris\n2019\neconomy\nb\n321XYZ\nVW\nGolf\n2018\ncustom\nfamily\n5\n65\nRed\nautomatic\ndiesel\nyes\nno\nq\n");
            Assert.Equal(Fleet + "789GHI,Economy,Toyota,Yaris,2019,4,Automatic,Petrol,False,False,50,Black\n"
                + "321XYZ,Family,VW,Golf,2018,5,Automatic,Diesel,True,False,65,Red\n", desk.Read("fleet.csv"));
        }

        [Fact]
        public void Modify_vehicle()
        {
            var desk = Seeded();
            // The final yes answers the save prompt, which Save_file needs before the fleet file
            // changes.
            desk.Run("b\nc\n123abc\nluxury\nBMW\nM5\n2021\n5\nautomatic\ndiesel\nyes\nyes\n150\nBlue\nyes\nq\n");
            // Matching on the edited row followed by 456DEF checks that the row stays in place
            // ahead of the other vehicle.
            Assert.Contains("123ABC,Luxury,BMW,M5,2021,5,Automatic,Diesel,True,True,150,Blue\n456DEF", desk.Read("fleet.csv"));
        }

        [Fact]
        public void Delete_vehicle()
        {
            var desk = Seeded();
            desk.Run("b\nd\n123ABC\nyes\nq\n");
            Assert.Equal(Fleet.Replace("123ABC,Family,Ford,Focus,2020,4,Manual,Petrol,False,False,80,Black\n", ""), desk.Read("fleet.csv"));
        }

        [Fact]
        public void Rejected_vehicle_changes_change_nothing()
        {
            var desk = Seeded();
            // A duplicate registration, a rented vehicle to delete, an unknown registration to
            // modify, and a modify with a year that is not a number.
            string output = desk.Run("b\nb\n123abc\nb\nd\n456DEF\nc\n999ZZZ\nb\nc\n123ABC\neconomy\nX\nY\n20x0\nq\n");
            Assert.Contains("This registration is already existent", output);
            Assert.Contains("currently being rented", output);
            Assert.Contains("Invalid Registration", output);
            // Only Save_file prints this, here once for the rented delete and once for the
            // rejected year.
            Assert.Equal(2, Regex.Matches(output, "Nothing has been saved.").Count);
            Assert.Equal(Fleet, desk.Read("fleet.csv"));
        }

        [Fact]
        public void Display_rented_vehicles()
        {
            Assert.Matches(@"456DEF\s+5", Seeded().Run("c\na\nq\n"));
        }

        [Fact]
        public void Return_vehicle()
        {
            var desk = Seeded();
            // 456def matches after upper-casing, and removing the only rental leaves just the
            // header.
            Assert.Contains("Vehicle 456DEF has been returned.", desk.Run("c\nb\n456def\nq\n"));
            Assert.Equal("Registration,CustomerID\n", desk.Read("rentals.csv"));
        }

        [Fact]
        public void Rent_a_vehicle()
        {
            var desk = Seeded();
            desk.Run("c\nc\n1\n123abc\nq\n");
            Assert.Equal(Rentals + "123ABC,1\n", desk.Read("rentals.csv"));
        }

        [Fact]
        public void Search_vehicle()
        {
            // DIESEL equals Audi's fuel field when case is ignored, while no field of the Ford row
            // does.
            string output = Seeded().Run("c\nd\nDIESEL\nq\n");
            Assert.Contains("Audi", output);
            Assert.DoesNotContain("Ford", output);
        }

        [Fact]
        public void Rejected_rentals_and_searches_change_nothing()
        {
            var desk = Seeded();
            // Return a vehicle that is not rented and one not in the fleet, rent a rented vehicle
            // and one not in the fleet, and search for a term nothing has.
            string output = desk.Run("c\nb\n123ABC\nb\n999ZZZ\nc\n1\n456DEF\nc\n1\n999ZZZ\nd\nPink\nq\n");
            Assert.Contains("Cannot return vehicle, it is currently not being rented.", output);
            Assert.Equal(2, Regex.Matches(output, "Not in range").Count);
            Assert.Contains("Cannot rent vehicle, it is currently being rented.", output);
            Assert.Contains("No vehicles match the search - Pink", output);
            Assert.Equal(Rentals, desk.Read("rentals.csv"));
        }
    }
}
