/*
 * NGUI scroll list that lays out child blocks either in a UIGrid or one after another along the
 * scroll view's movement axis. Callers first call init or setGrid, then call addBlock once per
 * item; addBlock picks the grid path or the chained path from the gridSlider flag. The chained
 * path places each block relative to lastBlock and grows rightBottom, which setSliderOffset later
 * uses to limit horizontal scrolling. clear removes all children and resets that chaining state.
 * Update can stretch the panel to the screen each frame.
 */
using UnityEngine;

public class UIApexSlider : MonoBehaviour
{
	public float indent;
	public bool stretchWidth;
	public bool stretchHeight;

	/// <summary>
	/// Only setGrid sets this flag, and nothing here clears it, so after setGrid every addBlock
	/// goes to the grid.
	/// </summary>
	private bool gridSlider;
	GameObject gridGameObject;
	
	private float gridSizeX;
	private float gridSizeY;
	
	private UIScrollView scrollView;
	private UIPanel panel;
	GameObject lastBlock;

	/// <summary>
	/// Running extent of chained blocks. Each chained add grows both x and y by the block size plus
	/// indent, whatever the axis: three 100-wide blocks with indent 10 give x = 330.
	/// </summary>
	Vector3 rightBottom = new Vector3();
	
	void Awake()
	{
        scrollView = gameObject.GetComponent<UIScrollView>();
		panel = gameObject.GetComponent<UIPanel>();
	}
	
	/// <summary>
	/// Fetches component references that Awake may not have cached yet. It drops lastBlock so the
	/// next chained block is placed as a first block; rightBottom is not reset here.
	/// </summary>
	public void init()//create slider - setGrid/addBlock/addBlock...
	{
        if (scrollView == null)
        {
            scrollView = gameObject.GetComponent<UIScrollView>();
        }
		if(panel == null)
		{
			panel = gameObject.GetComponent<UIPanel>();
		}
		lastBlock = null;
	}
	
	// Use this for initialization
    void Start() 
	{
    }
	
	// Update is called once per frame
    void Update()
	{
		// GameObject.Find runs on every frame while a stretch flag is set. Width is screen pixels
		// scaled by UIRoot.pixelSizeAdjustment; height is the root's activeHeight.
		if(stretchWidth)
		{
			float pixelSizeAdjustment = GameObject.Find("UI Root").GetComponent<UIRoot>().pixelSizeAdjustment;
			float width = Screen.width * pixelSizeAdjustment;
			panel.SetRect(0, 0, width, panel.height);
		}
		if(stretchHeight)
		{
			float height = GameObject.Find("UI Root").GetComponent<UIRoot>().activeHeight;
			panel.SetRect(0, 0, panel.width, height);
		}
    }
	
	public void setGrid(int count, float sizeX, float sizeY)
	{
		init();
		gridSlider = true;
		gridSizeX = sizeX;
		gridSizeY = sizeY;
		gridGameObject = NGUITools.AddChild(gameObject);
		gridGameObject.name = "Grid";
		UIGrid grid = gridGameObject.AddComponent<UIGrid>();
		grid.maxPerLine = count;
		grid.cellWidth = sizeX;
		grid.cellHeight = sizeY;
        // Grid lines run across the scroll axis, so a horizontally scrolling view fills columns
        // and a vertical one fills rows, each holding up to count cells.
        if (scrollView.movement == UIScrollView.Movement.Horizontal)
        {
            grid.arrangement = UIGrid.Arrangement.Vertical;
        }
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            grid.arrangement = UIGrid.Arrangement.Horizontal;
        }
		
	    // Places the first cell's center half a cell in from the panel's top-left corner: a
	    // 400x300 panel with 100x50 cells gives (-150, 125).
	    gridGameObject.transform.localPosition = new Vector3(-(panel.width / 2 - gridSizeX / 2), (panel.height / 2 - gridSizeY / 2));
	}
	
	public GameObject addBlock(GameObject blockPrefab, string blockName)
	{
		if(gridSlider)
			return (addGridBlock(blockPrefab, blockName));
		else
			return (addSimpleBlock(blockPrefab, blockName));
	}
	
	/// <summary>
	/// Chains blocks like addSimpleBlock but reuses any BoxCollider or UIDragScrollView already on
	/// the block. Its first block sits at the left edge, vertically centered. In vertical mode it
	/// stacks upward, so y increases. Horizontal example: last block at x = -150 and 100 wide, new
	/// block 80 wide, indent 10 gives x = -50.
	/// </summary>
	public GameObject AddChildWithoutInstantiating(GameObject blockPrefab, string blockName )
	{
		Vector2 pfSize = blockPrefab.GetComponent<UISprite>().localSize;
		Vector3 newBlockPositon = new Vector3(-panel.width / 2 + (pfSize.x) / 2, 0);
		if(lastBlock != null)
		{
			Vector2 lastBlockSize = lastBlock.GetComponent<UISprite>().localSize;
			Vector3 localPosition = lastBlock.transform.localPosition;
			if (scrollView.movement == UIScrollView.Movement.Horizontal)
            {
				newBlockPositon = new Vector3(localPosition.x + lastBlockSize.x / 2 + pfSize.x / 2 + indent,localPosition.y);
			}
	        else if (scrollView.movement == UIScrollView.Movement.Vertical)
            {
				newBlockPositon = new Vector3(localPosition.x,(localPosition.y + lastBlockSize.y / 2 + pfSize.y /2 + indent));
			}
		}
		GameObject newBlock = NGUITools.AddChildWithoutInstantiating(gameObject, blockPrefab);
		newBlock.name = blockName;
		
		BoxCollider blockBoxCollider  = newBlock.GetComponent<BoxCollider>();	
		if (blockBoxCollider == null)
		{
			blockBoxCollider = newBlock.AddComponent<BoxCollider>();
		}
		blockBoxCollider.size = pfSize;
		
		UIDragScrollView dragScrollView = newBlock.GetComponent<UIDragScrollView>();
		if (dragScrollView == null)
		{
			dragScrollView = newBlock.AddComponent<UIDragScrollView>();	
		}
		dragScrollView.scrollView = scrollView;
		if(!newBlock.active)
			NGUITools.SetActive(newBlock,true);
		newBlock.transform.localPosition = newBlockPositon;
		
		lastBlock = newBlock;
		rightBottom += new Vector3(pfSize.x + indent, pfSize.y + indent);
		return newBlock;
	}
	
	private GameObject addGridBlock(GameObject blockPrefab, string blockName)
	{
		GameObject newBlock = NGUITools.AddChildWithoutInstantiating(gridGameObject, blockPrefab);
		newBlock.name = blockName;
		
		BoxCollider blockBoxCollider  = newBlock.AddComponent<BoxCollider>();
		Vector3 pbScale = blockPrefab.transform.localScale; 
		// The collider size is divided by the prefab's scale so that after scaling it covers
		// exactly one cell: a cell of 100 at scale 2 gives 50.
		blockBoxCollider.size = new Vector3(gridSizeX / pbScale.x, gridSizeY / pbScale.y);
		
		UIDragScrollView dragScrollView = newBlock.AddComponent<UIDragScrollView>();
		dragScrollView.scrollView = scrollView;
		NGUITools.SetActive(newBlock,true);
		return newBlock;
	}
	
	private GameObject addSimpleBlock(GameObject blockPrefab, string blockName)
	{
		Vector2 pfSize = blockPrefab.GetComponent<UISprite>().localSize;
		Vector3 newBlockPositon = new Vector3(0, 0);
		if(lastBlock != null)
		{
			Vector2 lastBlockSize = lastBlock.GetComponent<UISprite>().localSize;
			Vector3 localPosition = lastBlock.transform.localPosition;
			if (scrollView.movement ==  UIScrollView.Movement.Horizontal)
            {
				newBlockPositon = new Vector3(localPosition.x + lastBlockSize.x / 2 + pfSize.x / 2 + indent, localPosition.y);
			}
	        else if (scrollView.movement == UIScrollView.Movement.Vertical)
            {
				// Vertical chaining goes downward, subtracting half of each block's height plus
				// indent from the last block's y.
				newBlockPositon = new Vector3(localPosition.x, (localPosition.y - lastBlockSize.y / 2 - pfSize.y / 2 - indent));
			}
		}
		else
		{
			// A first block starts at the panel's left edge when horizontal, or at its top edge
			// when vertical: panel height 300 and block height 60 give y = 120.
			if (scrollView.movement == UIScrollView.Movement.Horizontal)
	            newBlockPositon = new Vector3(-panel.width / 2 + pfSize.x / 2, 0);
	        else if (scrollView.movement == UIScrollView.Movement.Vertical)
	            newBlockPositon = new Vector3(0, panel.height / 2 - pfSize.y / 2);
		}
		
		GameObject newBlock = NGUITools.AddChildWithoutInstantiating(gameObject, blockPrefab);
		newBlock.name = blockName;
		
		BoxCollider blockBoxCollider  = newBlock.AddComponent<BoxCollider>();
		blockBoxCollider.size = pfSize;
		
		UIDragScrollView dragScrollView = newBlock.AddComponent<UIDragScrollView>();
		dragScrollView.scrollView = scrollView;
		NGUITools.SetActive(newBlock,true);
		newBlock.transform.localPosition = newBlockPositon;
		lastBlock = newBlock;
		rightBottom += new Vector3(pfSize.x + indent, pfSize.y + indent);
		return newBlock;
	}
	
	/// <summary>
	/// Destroy takes effect only at the end of the frame, so DetachChildren is what empties
	/// transform immediately. lastBlock and rightBottom are reset so chaining starts over.
	/// </summary>
	public void clear()
	{
        for (int i = 0; i < transform.childCount; i++)
        {
		    Destroy(transform.GetChild(i).gameObject);
        }
		transform.DetachChildren();
		lastBlock = null;
		rightBottom = new Vector3();
	}
	
	public void setSize(float x, float y)
	{
		panel.baseClipRegion = new Vector4( 0.0f, 0.0f, x, y);
	}
	
	public void setPosition(float x, float y)
	{
		transform.position = new Vector3( x, y);
	}
	
	/// <summary>
	/// Finds the block's offset from the panel center in the scroll panel's local space. It zeroes
	/// the axes the view cannot move along and springs the panel back by that offset at strength 8.
	/// </summary>
	public void setCenterBlock(GameObject go)
    {
        if (scrollView != null && panel != null && go != null)
        {
            Vector3[] corners = panel.worldCorners;
            Vector3 panelCorner = (corners[2] + corners[0]) * 0.5f;
            
            Transform nextPanelTransform = scrollView.panel.cachedTransform;
            Vector3 goPosition = nextPanelTransform.InverseTransformPoint(go.transform.position);
            Vector3 panelPosition = nextPanelTransform.InverseTransformPoint(panelCorner);
            
            Vector3 position = goPosition - panelPosition;
            if (!scrollView.canMoveHorizontally) position.x = 0f;
            if (!scrollView.canMoveVertically) position.y = 0f;
            position.z = 0f;
            SpringPanel.Begin(scrollView.panel.cachedGameObject, nextPanelTransform.localPosition - position, 8);
        }
    }
	
	/// <summary>
	/// Locked axes keep the panel's current position. On a movable horizontal axis the offset is
	/// clamped to the range from -(rightBottom.x - panel.width) to 0: content 1000 wide in a 400
	/// panel allows -600 to 0. When the content is narrower than the panel, only the 0 bound
	/// applies, and y is never clamped.
	/// </summary>
	public void setSliderOffset(Vector3 offset)
    {
        if (scrollView != null && panel != null)
        {
            Transform panelTransform = panel.transform;
            if (!scrollView.canMoveHorizontally) offset.x = panelTransform.localPosition.x;
            if (!scrollView.canMoveVertically) offset.y = panelTransform.localPosition.y;
			
			if(scrollView.canMoveHorizontally)
			{
				if(offset.x > 0)
					offset.x = 0;
				
				if(rightBottom.x >= panel.width)
				{
					if(offset.x < -(rightBottom.x - panel.width))
						offset.x = -(rightBottom.x - panel.width);
				}
			}
			
            SpringPanel.Begin(panel.gameObject, offset, 8f);
        }
    }
	
	/// <summary>
	/// The element is looked up by name under this object. For chained blocks, the offset negates
	/// the element's coordinate on the scroll axis, which brings that element toward the panel
	/// origin.
	/// </summary>
	public void scrollToElement(string elementName)
	{
		float x = 0;
		float y = 0;
		GameObject element = feudals2.ControlCollection.getControlChildByName(gameObject, elementName);
		if(element != null)
		{
			if(gridSlider)
			{
				
			}
			else
			{
	            if (scrollView.movement == UIScrollView.Movement.Horizontal)
	            {
					x = -element.transform.localPosition.x;
	            }
		        if (scrollView.movement == UIScrollView.Movement.Vertical)
	            {
					y = -element.transform.localPosition.y + scrollView.transform.localPosition.y;
	            }
			}
			setSliderOffset(new Vector3(x, y));
		}
	}
}
