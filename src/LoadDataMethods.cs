using System;

namespace IxtaBex
{
    /// <summary>
    /// This methods set the data loading mode
    /// </summary>
    public class LoadDataMethods
    {
        /// <summary>
        /// These three codes are the only values setMethod is meant to receive, and getMethod
        /// passes a stored number back unchecked.
        /// </summary>
        public const int Background = 88;
        public const int FirstUp = 99;
        public const int AsClicked = 109;

        // Registry
        private const string dataLoadRegValueName = "DataLoad";

        /// <summary>
        /// This method lets to know the configured load method
        /// </summary>
        public static int getMethod()
        {
            // A missing key gives null, and the editor then loads on demand.
            object storedValue = RegistryMsi.getValue("Options", dataLoadRegValueName);
            if (storedValue == null)
            {
                return AsClicked; //defult value
            }

            try
            {
                // A stored value that cannot be converted, such as non-numeric text, is caught and
                // also falls back to AsClicked.
                return Convert.ToInt32(storedValue);
            }
            catch
            {
                return AsClicked; //defult value
            }
        }

        /// <summary>
        /// In this place we set the data load method. It is registered as Options/DataLoad
        /// </summary>
        /// <param name="thisMethod">LoadDataMethods.Background | LoadDataMethods.FirstUp  | LoadDataMethods.AsClicked </param>
        public static void setMethod(int thisMethod)
        {
            RegistryMsi.setValue("Options", dataLoadRegValueName, thisMethod);
        }
    }
}
