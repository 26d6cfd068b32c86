/*
 * Holds one mutable static integer, RemoveAdsDays, initialized to 30 and shared program-wide.
 */
namespace Scripts {
    public class NcConstant {
        public static int RemoveAdsDays = 30;
    }
}
