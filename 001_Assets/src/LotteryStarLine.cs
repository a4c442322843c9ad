/*
 * Draws a flat quad that grows from one star toward another and later shrinks back, driven by a
 * small state machine that Update advances. A caller sets the endpoints with InitWithData and
 * starts growth with BeginFadeInAni. BeginFadeOutAni retracts the line, and its handler runs once
 * the line is gone; ForceFadeOut hides the line at once. The mesh is created once, rewritten in
 * place on each animated frame and destroyed with the component.
 */
using UnityEngine;

public class LotteryStarLine : MonoBehaviour
{
    protected enum State
    {
        None = 0,
        FadeIning,
        FadeInEnd,
        FadeOuting,
        FadeOutEnd
    }
            
    public float lineWidth = 6.0f;        // 线宽
    public float fadeTotalTime = 0.3f;    // 淡入淡出总时间

    private MeshFilter _meshFilter;     // 网格过滤器
    private MeshRenderer _meshRender;     // 网格渲染器
    private Vector3 _beginStarPositon = Vector3.zero;    // 星1世界坐标
    private Vector3 _endStarPosition = Vector3.zero;     // 星2世界坐标
    /// <summary>
    /// World-space displacement per second from the begin star toward the end star; multiplied by
    /// elapsed time, it gives the current tip.
    /// </summary>
    private Vector3 _fadeSpeed = Vector3.zero;     // 新生成速度(单位时间内增长量)
    private float _fadedTime = 0.0f;      // 新生成时间(已计算)
    private Mesh _mesh;             // 星连线网格
    private State _curState;    // 当前状态类型
    private System.Action<LotteryStarLine> _fadeOutEndHandler;      // 重复利用的回调
    /// <summary>
    /// Perpendicular to the plane through the sky reference point and both stars; the quad's width
    /// is laid along it.
    /// </summary>
    private Vector3 _lineNormal;    // 线法向量

    void Awake()
    {
        if (_meshFilter == null)
        {
            _meshFilter = GetComponent<MeshFilter>();
        }

        if (_meshRender == null)
        {
            _meshRender = GetComponent<MeshRenderer>();
        }

        _meshRender.enabled = false;

        // Replaces the inspector value with a random duration, so each line grows at its own pace.
        // This must run before InitWithData divides by it.
        fadeTotalTime = UnityEngine.Random.Range(0.2f, 0.6f);

    }

    void OnEnable()
    {
        // Re-enabling the object keeps the line hidden until a fade-in starts.
        _meshRender.enabled = false;
    }

    void Update()
    {
        if (_curState == State.None || _curState == State.FadeInEnd || _curState == State.FadeOutEnd)
        {
            return;
        }

        if (_curState == State.FadeIning)
        {
            _fadedTime += Time.deltaTime;
            DrawLine(_beginStarPositon, _fadeSpeed, _fadedTime, ref _mesh);
            _meshFilter.mesh = _mesh;
            if (_fadedTime >= fadeTotalTime)
            {
                _curState = State.FadeInEnd;
            }
            return;
        }

        if (_curState == State.FadeOuting)
        {
            // Fade-out runs the same drawing backwards, shrinking the tip from the end star toward
            // the begin star.
            _fadedTime -= Time.deltaTime;
            DrawLine(_beginStarPositon, _fadeSpeed, _fadedTime, ref _mesh);
            _meshFilter.mesh = _mesh;
            if (_fadedTime <= 0)
            {
                _curState = State.FadeOutEnd;
                if (_fadeOutEndHandler != null)
                {
                    // The handler runs before the renderer is hidden and is then cleared, so it
                    // fires once per fade-out.
                    _fadeOutEndHandler(this);
                    _fadeOutEndHandler = null;
                }

                _meshRender.enabled = false;
                _meshFilter.mesh = null;
            }
            
            return;
        }
    }

    void OnDestroy()
    {
        if (_mesh != null)
        {
            Destroy(_mesh);
        }
        _mesh = null;
        _beginStarPositon = Vector3.zero;
        _endStarPosition = Vector3.zero;
    }

    public void InitWithData(Vector3 beginPositon, Vector3 endPosition, Vector3 skyBallPos)
    {
        Vector3 skyPos = skyBallPos;
        _beginStarPositon = beginPositon;
        _endStarPosition = endPosition;
        // Example: stars 12 units apart along z with fadeTotalTime 0.3 give a speed of 40 per
        // second, so after 0.15 s the tip is 6 units out.
        _fadeSpeed = (_endStarPosition - _beginStarPositon) / fadeTotalTime;
        _fadedTime = 0.0f;

        // If the sky point lies on the line through both stars, the cross product is zero,
        // normalizing leaves it zero, and the quad has no width.
        _lineNormal = Vector3.Cross(_beginStarPositon - skyPos, _endStarPosition - skyPos);
        _lineNormal.Normalize();

        // 位置在线中点位置
        transform.position = (_beginStarPositon + _endStarPosition) * 0.5f;
    }

    public void BeginFadeInAni()
    {
        _curState = State.FadeIning;
        // The mesh is created only once and reused across fades.
        if (_mesh == null)
        {
            _mesh = new Mesh();
        }
        _fadedTime = 0.0f;
        _meshRender.enabled = true;
    }

    public void ForceFadeOut()
    {
        _curState = State.FadeOutEnd;
        _meshRender.enabled = false;
        _meshFilter.mesh = null;
    }

    public void BeginFadeOutAni(System.Action<LotteryStarLine> handler)
    {
        // 如果没有完成淡入阶段，不进行淡出
        if (_curState != State.FadeInEnd)
        {
            // On this path the handler is neither stored nor invoked.
            _curState = State.FadeOutEnd;
            _meshRender.enabled = false;
            _meshFilter.mesh = null;
            return;
        }

        // Starting from the full duration makes the fade-out retrace the whole line length.
        _fadedTime = fadeTotalTime;
        _curState = State.FadeOuting;
        _fadeOutEndHandler = handler;
    }

    private  void DrawLine(Vector3 oriPos, Vector3 speed, float drawedTime, ref Mesh mesh)
    {
        // Clamping keeps the tip between the begin and end stars when a frame overshoots the
        // duration in either direction.
        drawedTime = Mathf.Clamp(drawedTime, 0, fadeTotalTime);
        var newVertices = new Vector3[4];
        var newTriangles = new int[6];
        var beginPos = oriPos;
        var endPos = beginPos + speed * drawedTime;

        // 求线的顶点,然后计算相对坐标
        var pos1 = transform.InverseTransformPoint(beginPos + _lineNormal * (lineWidth * 0.5f));
        var pos2 = transform.InverseTransformPoint(beginPos + _lineNormal * (lineWidth * -0.5f));
        var pos3 = transform.InverseTransformPoint(endPos + _lineNormal * (lineWidth * 0.5f));
        var pos4 = transform.InverseTransformPoint(endPos + _lineNormal * (lineWidth * -0.5f));
        // Vertices are converted into local space because the object sits at the line's midpoint.
        // Vertices 0 and 1 straddle the begin star, and 2 and 3 straddle the tip.
        newVertices[0] = pos1;
        newVertices[1] = pos2;
        newVertices[2] = pos3;
        newVertices[3] = pos4;

        // Two triangles, (0,1,2) and (1,3,2), cover the quad.
        newTriangles[0] = 0;
        newTriangles[1] = 1;
        newTriangles[2] = 2;
        newTriangles[3] = 1;
        newTriangles[4] = 3;
        newTriangles[5] = 2;

        var newNormal = new Vector3[4];
        newNormal[0] = _lineNormal;
        newNormal[1] = _lineNormal;
        newNormal[2] = _lineNormal;
        newNormal[3] = _lineNormal;

        var newUV = new Vector2[4];
        // U runs along the line and V runs across its width.
        newUV[0] = new Vector2(0f, 0f);
        newUV[1] = new Vector2(0f, 1f);
        newUV[2] = new Vector2(1f, 0f);
        newUV[3] = new Vector2(1f, 1f);

        // Vertices are assigned before triangles because Unity rejects triangle indices beyond the
        // current vertex count, which matters on a new, empty mesh.
        mesh.vertices = newVertices;
        mesh.triangles = newTriangles;
        mesh.normals = newNormal;
        mesh.uv = newUV;
    }
}
