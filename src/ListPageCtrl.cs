/*
 * Drives page arrows and a "page/total" label for a horizontally paged ScrollPane. The arrows call
 * SetValue, which clamps, scrolls and updates. When a scroll ends, SetText syncs current to the
 * pane's page without scrolling again. SetRange turns an item count into the last page index.
 */
using FairyGUI;
public class ListPageCtrl
{
	private int min;
	private int max;
	private int pageChildCount;//页面多少个进行翻页
	private int current;
	private GTextField text;
	private GButton leftBtn;
	private GButton rightBtn;
	private ScrollPane scrollPane;

	public ListPageCtrl(GTextField _text, GButton _left, GButton _right, ScrollPane _panel, int _pageChildrenCount)
	{
		text = _text;
		text.text = "1/1";
		leftBtn = _left;
		// The arrows pass current±1 and rely on ChangeToRange to stop at the first and last page.
		leftBtn.onClick.Add(() => { SetValue(current - 1); });
		rightBtn = _right;
		rightBtn.onClick.Add(() => { SetValue(current + 1); });
		scrollPane = _panel;
		scrollPane.onScrollEnd.Add(() =>
		{
			SetText(scrollPane.currentPageX);
		});
		pageChildCount = _pageChildrenCount;
	}

	private void SetValue(int value)
	{
		current = ChangeToRange(value);
		scrollPane.SetCurrentPageX(current, true);
        text.text =  (current + 1) + "/" + (max + 1);
		CheckButtonEnable();
	}

	private void SetText(int value)
	{
		current = ChangeToRange(value);
        text.text = (current + 1) + "/" + (max + 1);
		CheckButtonEnable();
	}

	/// <summary>
	/// 设置当前最大数量(包含pageChildCount)，会自动更新页面
	/// </summary>
	/// <param name="_max"></param>
	public void SetRange(int _max)
	{
		// This is a ceiling division minus one. Example: 25 items with 10 per page give 3 pages,
		// so max is 2 and the label reads "x/3".
		max = (_max / pageChildCount + ((_max % pageChildCount) == 0 ? 0 : 1)) - 1;
		//当前选择的页面会显示已经不存在的值,所以要设置一下
		SetValue(current);
	}

	private int ChangeToRange(int value)
	{
		if (value > max)
			value = max;
		if (value < min)
			value = min;
		return value;
	}

	private void CheckButtonEnable()
	{
		// Disables the arrow at each end of the range.
		var a = current < max;
		var b = current > min;
		rightBtn.enabled = a;
		leftBtn.enabled = b;
	}
}
