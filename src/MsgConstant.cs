/// <summary>
/// Names the delimiter characters, first to seventh, including the '|', '^', '~' and '*'
/// separators.
/// </summary>
public class MsgConstant
{
	public const char FirstChar = '|';
	public const char SecondChar = '^';
	public const char ThirdChar = '~';
	public const char FourthChar ='*';
	public const char FifthChar = 'β';
	public const char SixthChar = 'δ';
	public const char SevenChar = ' ';
}
