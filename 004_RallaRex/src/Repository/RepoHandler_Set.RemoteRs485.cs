/*
 * Parses text into integers and stores them as the RS-485 data bits, stop bits and parity of one
 * remote entry in the main window's active repository. Each setter picks the remote entry by
 * groupX alone and reports through its return value whether it stored anything.
 */
namespace RallaRex.Repository
{
    partial class RepoHandler_Set
    {
        public static bool RepoSet_external_remoteX_rs485_databits(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int valueint;
            // For example "8" stores 8 and returns true, while "8.0" fails to parse, leaving the
            // repository unchanged.
            bool asint = int.TryParse(value, out valueint);
            if (asint)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.external.remote[groupX].rs485.databits = valueint;
                return true;
            }
            return false;
        }

        public static bool RepoSet_external_remoteX_rs485_stopbits(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int valueint;
            bool asint = int.TryParse(value, out valueint);
            if (asint)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.external.remote[groupX].rs485.stopbits = valueint;
                return true;
            }
            return false;
        }


        public static bool RepoSet_external_remoteX_rs485_parity(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int valueint;
            // The parsed integer is stored as is, with no range check here.
            bool asint = int.TryParse(value, out valueint);
            if (asint)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.external.remote[groupX].rs485.parity = valueint;
                return true;
            }
            return false;
        }



    }
}
