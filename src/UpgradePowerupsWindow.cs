public class UpgradePowerupsWindow : Window
{
}
