// Its FacebookLeaderBoard child fills the board when the window shows.
public class LeaderBoardWindow : Window
{
}
