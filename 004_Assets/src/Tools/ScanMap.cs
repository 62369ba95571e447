/*
 * Scans the rectangle this object's transform covers into a Dpi by Dpi byte grid and writes it
 * under Resources as a binary map with a 128-byte header, plus a text dump. Start places
 * StartPoint and EndPoint markers on the top-left and bottom-right corners. Pressing S or setting
 * IsStart runs Save, which scans, waits a frame, marks restricted edges and writes the files. Each
 * cell stores the layer, or the numeric name, of the 2D collider at its sample point, or 0 when
 * there is none.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Collections.Generic;

using UnityEngine.SceneManagement;

public class ScanMap : MonoBehaviour {
    
    #region 字段

    /// <summary>
    /// 精度
    /// </summary>
    public int Dpi;


    /// <summary>
    /// 精度乘数，主要用来处理边缘问题
    /// </summary>
    public float DipRange;

    /// <summary>
    /// 确定开始
    /// </summary>
    public bool IsStart;

    /// <summary>
    /// 可行走层
    /// </summary>
    public int Walkable;

    /// <summary>
    /// 不可行走层、
    /// </summary>
    public int Unwalkable;

    /// <summary>
    /// 限制通行层
    /// </summary>
    public int Restricted;

    /// <summary>
    /// 开始扫描的坐标点
    /// </summary>
    private Vector2 _startPos;

    /// <summary>
    /// 结束扫描的坐标点
    /// </summary>
    private Vector2 _endPos;



    /// <summary>
    /// _bitMap[i, j] holds row i counted down from the top edge and column j counted right from the
    /// left edge.
    /// </summary>
    private byte[,] _bitMap;

    private int _height;

    private int _width;

    private int _posX;

    private int _posY;

    private float _nodeW;

    private float _nodeH;

    /// <summary>
    /// When true, the hit object's layer is stored. When false, its name is parsed as an integer,
    /// which throws for non-numeric names and keeps only the low byte.
    /// </summary>
    bool layOrName = true;

    #endregion
    

    void Awake()
    {
        // Awake overwrites any inspector values of IsStart and DipRange.
        IsStart = false;
        _startPos = Vector2.zero;
        _endPos = Vector2.zero;
        _height = 0;
        _width = 0;
        _posX = 0;
        _posY = 0;
        _nodeW = 0;
        _nodeH = 0;
        DipRange = 0.5f;
    }

	// Use this for initialization
	void Start () {
        CreateObj();

        DebugUtil.LogDebug(string.Format("可行走层为：{0},不可行走层为：{1}", Walkable, Unwalkable));
        
	}
	
	// Update is called once per frame
	void Update () {
        // Save starts when S is pressed or when IsStart is set from outside; clearing IsStart at
        // once keeps it from starting again on the next frame.
        if (Input.GetKeyDown(KeyCode.S) || IsStart)
        {

            StartCoroutine(Save());
     
            IsStart = false;    
        }	
	}


    #region 生成开始和结束点

    private void CreateObj()
    {
        // The corners come from localScale. For position (10, 20) and scale (40, 30), the start is
        // (-10, 35) and the end is (30, 5).
        float halfW = transform.localScale.x / 2;
        float halfH = transform.localScale.y / 2;

        float startX = transform.position.x - halfW;
        float startY = transform.position.y + halfH;

        float endX = transform.position.x + halfW;
        float endY = transform.position.y - halfH;

        _startPos = new Vector2(startX, startY);
        _endPos = new Vector2(endX, endY);

        GameObject start = GameObject.Find("StartPoint");
        GameObject end = GameObject.Find("EndPoint");

        if (start == null)
        {
            start = new GameObject("StartPoint");
        }

        if (end == null)
        {
            end = new GameObject("EndPoint");
        }
      
        start.transform.position = new Vector3(startX, startY, -500);
        end.transform.position = new Vector3(endX, endY, -500);
    }
    #endregion

    #region 开始扫描
    void StartScan()
    {
        _bitMap = new byte[Dpi, Dpi];

        GetComponent<BoxCollider>().enabled = false;

        Loger.Log(DateTime.Now.ToString() + "开始扫描！");

        float constX = Mathf.Abs(_endPos.x - _startPos.x);
        float constY = Mathf.Abs(_endPos.y - _startPos.y);

        // Cell size is the rectangle size over Dpi, so width 40 with Dpi 200 gives 0.2. Samples
        // lie on each cell's top-left corner, so the right and bottom edges themselves are never
        // sampled.
        float constCellX = constX / Dpi;
        float constCellY = constY / Dpi;
        
        for (int i = 0; i < Dpi; i++)
        {
            for (int j = 0; j < Dpi; j++)
            {
                float px = _startPos.x + constCellX * j;
                float py = _startPos.y - constCellY * i; 
                Vector2 startPoint = new Vector2(px, py);
                // A zero-direction Physics2D.Raycast reports the collider that overlaps the point,
                // if any.
                RaycastHit2D hit = Physics2D.Raycast(startPoint, Vector2.zero);

                if (hit)
                {
                    if(layOrName)
                     _bitMap[i, j] = (byte)hit.collider.gameObject.layer;
                    else
                     _bitMap[i, j] = (byte)int.Parse(hit.collider.gameObject.name);//转换成动态名字标记
                        
                }
             
            }
        }

        Loger.Log(DateTime.Now.ToString() + "完成扫描！");

        GetComponent<BoxCollider>().enabled = true;
    }
    #endregion

    #region 生成byet

    void SaveByteData()
    {


        Loger.Log(DateTime.Now.ToString() + "开始保存数据！");
        //场景名
        string scenenName = SceneManager.GetActiveScene().name;
     
        string subPath = "LevelEditor/CafeMap/";
        //Unity可查看的bytes地址
        string unBytePath = Path.Combine(Application.dataPath + "/Resources/" + subPath, scenenName + ".bytes");
        //打成AB包的地址
        string unStringBytePath = Path.Combine(Application.dataPath + "/Resources/" + subPath, scenenName + "_.txt");
        string abBytePath = Path.Combine(Application.dataPath + "/Resources/", scenenName + ".bytes");
        string abStringBytePath = Path.Combine(Application.dataPath + "/Resources/", scenenName + "_.txt");
        string abStringBytePath2 = Path.Combine(Application.dataPath + "/Resources/", scenenName + "_lk.txt");

        string bitMapStr = string.Empty;

        // The text dump is built before DipMachining, so it shows the raw values without
        // restricted marks. Values are joined with no separator, so multi-digit layers run
        // together.
        for (int i = 0; i < Dpi; i++)
        {
            for (int j = 0; j < Dpi; j++)
            {
                bitMapStr += _bitMap[i, j].ToString();
            }
            bitMapStr += Environment.NewLine;
        }

        byte[] headBit = new byte[128];
        #region 文件头信息

        // Header values are truncated to int: position (10.7, 20.2) gives 10 and 20. Width and
        // height are cast before halving, so a scale of 41.5 gives 20.
        _posX = (int)transform.position.x;
        _posY = (int)transform.position.y;
     
        _width = (int)transform.localScale.x / 2 ;
        _height = (int)transform.localScale.y / 2 ;
        #endregion
        //数据头 128字节
        int headIndex = 0;

        // The header holds six ints in BitConverter's native byte order: length 128, x, y, half
        // width, half height and Dpi. The remaining 104 bytes stay zero.
        byte[] headLen = BitConverter.GetBytes(128);
        Array.Copy(headLen, 0, headBit, headIndex, headLen.Length);
        headIndex += headLen.Length;

        byte[] xb = BitConverter.GetBytes(_posX);
        Array.Copy(xb, 0, headBit, headIndex, xb.Length);
        headIndex += xb.Length;

        byte[] yb = BitConverter.GetBytes(_posY);
        Array.Copy(yb, 0, headBit, headIndex, yb.Length);
        headIndex += yb.Length;

        byte[] wb = BitConverter.GetBytes(_width);
        Array.Copy(wb, 0, headBit, headIndex, wb.Length);
        headIndex += wb.Length;

        byte[] hb = BitConverter.GetBytes(_height);
        Array.Copy(hb, 0, headBit, headIndex, hb.Length);
        headIndex += hb.Length;

        byte[] dpiLen = BitConverter.GetBytes(Dpi);
        Array.Copy(dpiLen, 0, headBit, headIndex, dpiLen.Length);
        headIndex += dpiLen.Length;

        //数据体 Dpi*Dpi


        byte[] bit = new byte[Dpi * Dpi];
        // Edge marking runs on _bitMap before it is copied out, so the binary body includes the
        // restricted marks.
        DipMachining();

        string brtMapStr = string.Empty;

     
        for (int i = 0; i < Dpi; i++)
        {
            for (int j = 0; j < Dpi; j++)
            {
                // The copy is row-major: cell (i, j) lands at i * Dpi + j, which follows the 128
                // header bytes in the file.
                bit[i * Dpi + j] = _bitMap[i, j];

            }

        }
        byte[] both = new byte[headBit.Length + bit.Length];

     

        Array.Copy(headBit, both, headBit.Length);
        Array.Copy(bit, 0, both, headBit.Length, bit.Length);

        Loger.Log("文件头大小是：" + headBit.Length);
        Loger.Log("文件体大小是：" + bit.Length);

        // Only the LevelEditor/CafeMap folder under Resources is created. Its .bytes file gets the
        // header and body, and its _.txt file gets the text dump.
        Directory.CreateDirectory(Path.GetDirectoryName(unBytePath));
        File.WriteAllBytes(unBytePath, both);
        File.WriteAllText(unStringBytePath, bitMapStr);

        Loger.Log(DateTime.Now.ToString() + "保存数据完成！");
    }
    #endregion

    #region 边缘处理
    void DipMachining()
    {
  
        // These codes are fixed and separate from the Walkable, Unwalkable and Restricted fields;
        // stored values 8 and 9 are compared, and marked cells become 99.
        int walkable = 8;
        int unwalkable = 9;
        byte restricted = 99;

        // Node size comes from the header half-sizes: half width 20 with Dpi 200 gives 0.2, so
        // DipRange 0.5 yields stepW = (int)(0.5 / 0.2) + 2 = 4.
        _nodeW = (float)(_width * 2) / Dpi;
        _nodeH = (float)(_height * 2) / Dpi;

        int stepW = (int)(DipRange / _nodeW) + 2;
        int stepH = (int)(DipRange / _nodeH) + 2;

        for (int i = 0; i < Dpi; i++)
        {
            for (int j = 0; j < Dpi; j++)
            {
                // For each cell holding 0 or unwalkable, walkable cells up to stepW - 1 columns
                // left and right, and up to stepH - 1 rows up and down, become restricted. A cell
                // closer than stepW or stepH to an edge skips that direction entirely. The value
                // 99 is neither 0 nor 9, so marks do not spread further.
                if (j >= stepW)
                {
                    for (int ki = 0; ki < stepW; ki++)
                    {
                        if (_bitMap[i, j] == 0 || _bitMap[i,j] == unwalkable)
                        {
                            if (_bitMap[i, j - ki] == walkable)
                            {
                                _bitMap[i, j - ki] = restricted;
                            }
                        }
                    }
                }
                if (j < Dpi - stepW)
                {
                    for (int ki = 0; ki < stepW; ki++)
                    {
                        if (_bitMap[i, j] == 0 || _bitMap[i,j] == unwalkable)
                        {
                            if (_bitMap[i, j + ki] == walkable)
                            {
                                _bitMap[i, j + ki] = restricted;
                            }
                        }
                    }
                }


                if (i >= stepH)
                {
                    for (int ki = 0; ki < stepH; ki++)
                    {
                        if (_bitMap[i, j] == 0 || _bitMap[i,j] == unwalkable)
                        {
                            if (_bitMap[i - ki, j] == walkable)
                            {
                                _bitMap[i - ki, j] = restricted;
                            }
                        }
                    }
                }
                if (i < Dpi - stepH)
                {
                    for (int ki = 0; ki < stepH; ki++)
                    {
                        if (_bitMap[i, j] == 0 || _bitMap[i,j] == unwalkable)
                        {
                            if (_bitMap[i + ki, j] == walkable)
                            {
                                _bitMap[i + ki, j] = restricted;
                            }
                        }
                    }
                }
            }
        }
    }

    #endregion

    IEnumerator Save()
    {
        // The scan finishes within this frame, and the yield moves the save to the next frame.
        StartScan();
        yield return null;
        SaveByteData();
        yield return null;
    }


}
