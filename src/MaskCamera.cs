using UnityEngine;

public class MaskCamera : MonoBehaviour
{

	private float[] VX = new float[108];
	private float[] VY = new float[76];
	public Material EraserMaterial;
	public Material EraserIOS;
	
	public GameObject CurrentCleaningTools;

	public static MaskCamera instance;


	/// <summary>
	///Full Screen Pixel of Phone is 480X800
	/// </summary>

	//Dont Delete for IOS
	public bool firstFrame;
	/// <summary>
	/// Null unless a touch lands inside ImageRect this frame. Update sets it and OnPostRender reads
	/// it.
	/// </summary>
	Vector2? newHolePosition;
	/// <summary>
	/// True while the button is up, so the next stamp starts a stroke with no band to the last one.
	/// </summary>
	bool newStroke = true;

	//Dont Delete for IOS

	public RenderTexture rnd;

	public Material[] Dust;


	public Rect ImageRect;
	private float TotalVX;
	private float TotalVY;
	private Rect PreviousRect;
	[HideInInspector]
	public float OffsetX;
	public float OffsetY;
	public static bool flag ;
	/// <summary>
	/// 画橡皮擦范围
	/// </summary>
	/// <param name="imageSize"></param>
	/// <param name="imageLocalPosition"></param>
	private void CutHole(Vector2 imageSize, Vector2 imageLocalPosition)
	{
		//视图区域
		Rect bottomRect = new Rect(0, 0, 1f, 1f);

		//屏幕显示的区域
		Rect topRect = new Rect((imageLocalPosition.x - 0.5f * EraserMaterial.mainTexture.width) / imageSize.x,

		(imageLocalPosition.y - 0.5f * EraserMaterial.mainTexture.height) / imageSize.y,

		   EraserMaterial.mainTexture.width / imageSize.x, EraserMaterial.mainTexture.height / imageSize.y);

		// LoadOrtho maps 0..1 onto the whole render texture, so topRect is the eraser size divided
		// by imageSize. For example, a 64 px eraser at x=240 of 480 spans 0.433 to 0.567. Push and
		// Pop leave the caller's matrices unchanged.
		GL.PushMatrix();
		GL.LoadOrtho();

		for (int i = 0; i < EraserMaterial.passCount; i++) //pass次数循环  画橡皮擦范围
		{
			EraserMaterial.SetPass(i);

			GL.Begin(GL.QUADS);
			GL.Color(Color.blue);

			GL.TexCoord2(bottomRect.xMin, bottomRect.yMax);
			GL.Vertex3(topRect.xMin, topRect.yMax, 0.0f);

			GL.TexCoord2(bottomRect.xMax, bottomRect.yMax);
			GL.Vertex3(topRect.xMax, topRect.yMax, 0.0f);

			GL.TexCoord2(bottomRect.xMax, bottomRect.yMin);
			GL.Vertex3(topRect.xMax, topRect.yMin, 0.0f);

			GL.TexCoord2(bottomRect.xMin, bottomRect.yMin);
			GL.Vertex3(topRect.xMin, topRect.yMin, 0.0f);

			GL.End();
			// Later calls of a stroke also fill a quad from the previous stamp to the current one, so
			// a fast stroke leaves a band with no gaps.
			if (newStroke)
			{
				newStroke = false;
			}
			else
			{
				//连线
				GL.Begin(GL.QUADS);
				GL.Color(Color.blue);

				GL.TexCoord2(bottomRect.xMin, bottomRect.yMax);

				GL.Vertex3(PreviousRect.xMin, PreviousRect.yMax, 0.0f);

				GL.TexCoord2(bottomRect.xMax, bottomRect.yMax);
				GL.Vertex3(topRect.xMax, topRect.yMax, 0.0f);

				GL.TexCoord2(bottomRect.xMax, bottomRect.yMin);
				GL.Vertex3(PreviousRect.xMax, PreviousRect.yMin, 0.0f);

				GL.TexCoord2(bottomRect.xMin, bottomRect.yMin);
				GL.Vertex3(topRect.xMin, topRect.yMin, 0.0f);

				GL.End();
			}
			PreviousRect = topRect;
		}

		GL.PopMatrix();
	}

	public void Start()
	{

        firstFrame = true;
        // The last MaskCamera to start becomes the static instance.
        instance = this;
       
        rnd = new RenderTexture(Screen.width,Screen.height, 0, RenderTextureFormat.ARGB32);

        rnd.anisoLevel = 0;
		rnd.wrapMode = TextureWrapMode.Clamp;
		rnd.filterMode = FilterMode.Bilinear;

		GetComponent<Camera>().targetTexture = rnd;

		// Every Dust material samples this one mask, so one erase shows through all of them.
		for (int i = 0; i < Dust.Length; i++)
		{
			Dust[i].SetTexture("_MaskTex", rnd);
		}



		// Touch area in world units: x from -11.5 to 4.5, y from -4 to 12.
		ImageRect = new Rect(-11.5f, -4, 16, 16);
       
        Debug.Log("H: W : " + Screen.height + " : " + Screen.width);
    }
	
	

    public void Update()
	{
		// Cleared every frame, so holes are cut only while the button is held.
		newHolePosition = null;
        if (Input.GetMouseButton(0))
        {
            var mouseWorldPosition = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);

            if (ImageRect.Contains(mouseWorldPosition))
            {
                
                    // Maps the world point into the 480x800 space that CutHole expects. With zero
                    // offsets, x=-3.5 gives 480*8/16 = 240.
                    newHolePosition = new Vector2(480 * (mouseWorldPosition.x - (ImageRect.xMin + OffsetX)) / ImageRect.width,
                                                   800 * (mouseWorldPosition.y - (ImageRect.yMin + OffsetY)) / ImageRect.height);
               
                
            }
        }
        else
            newStroke = true;
    }

	public void OnPostRender()
	{
		// Clears the colour to transparent black once, so the mask starts empty. The depth buffer
		// is left as it is.
		if (firstFrame) // 设置默认情况
		{
			firstFrame = false;

				GL.Clear(false, true, new Color(0, 0, 0, 0));
			

		}

		//Dont Delete for IOS

		if (newHolePosition != null)
		{


			// With no tool assigned, no hole is cut and only a warning is logged.
			if (CurrentCleaningTools != null) //判断现有工具
			{
				CutHole(new Vector2(480, 800), (Vector2)newHolePosition);

			}

			else
				Debug.LogWarning("CurrentCleaningTools not assigned. It may be Ok, or you need to assign in the script where OnMouseDown is being controlled----Manual Warning Shown by Developer");

		}
	}
}
