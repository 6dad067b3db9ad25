// Small working replacement for 2D Toolkit (tk2d), the UI kit: layouts in a scrollable list and sprites.
using System.Collections.Generic;
using UnityEngine;

public class tk2dUILayout : MonoBehaviour
{
}

public class tk2dUILayoutItem
{
	public tk2dUILayout layout;
	public bool fixedSize;

	public static tk2dUILayoutItem FixedSizeLayoutItem ()
	{
		return new tk2dUILayoutItem { fixedSize = true };
	}
}

public class tk2dUILayoutContainer : tk2dUILayout
{
	// A scene's container holds one spacer item with no layout.
	public List<tk2dUILayoutItem> layoutItems = new List<tk2dUILayoutItem> ();

	public int ItemCount {
		get { return layoutItems.Count; }
	}

	public void AddLayoutAtIndex (tk2dUILayout layout, tk2dUILayoutItem item, int index)
	{
		item.layout = layout;
		layoutItems.Insert (index, item);
		layout.transform.parent = transform;
	}

	public void RemoveLayout (tk2dUILayout layout)
	{
		layoutItems.RemoveAll (item => item.layout == layout);
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public tk2dUILayoutContainer ContentLayoutContainer;
}

public class tk2dSprite : MonoBehaviour
{
	public string spriteName;
	public Color color;

	public void SetSprite (string name)
	{
		spriteName = name;
	}
}
