namespace TELTAVIOManagement
{
    using System;
    using System.IO;
    using System.Linq;

    class Vehicle
    {
        // Custom is only a choice in New Vehicle; a saved vehicle has one of the four other grades.
        public enum VehicleGrade { Economy, Family, Commercial, Luxury, Custom }
        public enum TransmissionType { Manual, Automatic }
        public enum FuelType { Petrol, Diesel }

        public void Vehicle_Display()
        {
            Console.WriteLine("\n|---- Fleet ----|\n");
            foreach (string line in File.ReadAllLines(@"..\..\..\Data\fleet.csv"))
            {
                Console.WriteLine(String.Join("", line.Split(',').Select(field => field.PadRight(14))));
            }
        }

        public void Vehicles(string registration, VehicleGrade grade, string make, string model, int year, int numSeats, TransmissionType transmission, FuelType fuel, bool gps, bool sunRoof, double dailyRate, string colour)
        {
            // The fields are written in the column order of the fleet header.
            File.AppendAllText(@"..\..\..\Data\fleet.csv", String.Join(",", registration, grade, make, model, year, numSeats, transmission, fuel, gps, sunRoof, dailyRate, colour) + Environment.NewLine);
            Console.WriteLine("\nVehicle {0} has been added to the fleet.\n", registration);
        }
    }
}
