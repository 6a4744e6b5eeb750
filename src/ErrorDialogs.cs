/*
 * Shows modal message boxes for a generic critical error and for a missing-license condition, the
 * latter in Russian or English with a title and a single OK button.
 */
using System.Windows.Forms;
namespace KEngine
{
    public class ErrorDialogs
    {
       public static void ShowCriticalError() 
        {
            MessageBox.Show("Critical Error");
        }
        public static void ShowRussianLicenseError()
        {
            MessageBox.Show("Лицензия на игру не найдена или VK Play не запущен.", "Ошибка",
              MessageBoxButtons.OK);
        }
        public static void ShowEnglishLicenseError()
        {
            MessageBox.Show("The license for the game has not been found or VK Play is not running.", "Error",
              MessageBoxButtons.OK);
        }
    }
}
