// Stand-in for the Camera Filter Pack image effects (and two camera wipes): nothing renders, so each is an empty script.
using UnityEngine;

public class CameraFilterPack_AAA_SuperHexagon : MonoBehaviour { }

public class CameraFilterPack_Blur_Focus : MonoBehaviour { }

public class CameraFilterPack_FX_Drunk : MonoBehaviour { }

public class CameraFilterPack_TV_Old_Movie : MonoBehaviour { }

public class CameraWrite : MonoBehaviour { }

public class CameraHalfWrite : MonoBehaviour { }
