/*
 * ScrollRect subclass that either sets the content position directly or shifts it by an offset.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 作为TableView的适配器使用，只管位置，不管内容

/// </summary>
public class ScrollView : ScrollRect 
{
	protected override void SetContentAnchoredPosition(Vector2 position)
	{
		base.SetContentAnchoredPosition(position);
	}

	/// <summary>
	/// 直接定位到指定的普通坐标处

	/// </summary>
	public void ResetPosition(Vector2 position)
	{
		SetContentAnchoredPosition(position);
	}
	
	/// <summary>
	/// 移动相对位置

	/// </summary>
	public void MoveRelative(Vector2 anchorePosition)
	{
		// Adds the offset to the current position, so (0,100) applied at (0,-50) gives (0,50).
		// Unlike ResetPosition, this writes content directly instead of going through
		// SetContentAnchoredPosition.
		content.anchoredPosition += anchorePosition;
	}

	/// <summary>
	/// 延时移动相对位置
	/// </summary>
	public void MoveRelativeDelay(Vector2 anchorePosition)
	{
		content.anchoredPosition += anchorePosition;
	}
}
