// Stand-ins for two third-party Unity components that the scene uses: ScrollSnapRect (the paging
// scroll view) and UnityJellySprite (the soft-body jelly renderer); only the members read here.
using UnityEngine;

public class ScrollSnapRect : MonoBehaviour
{
    public int _currentPage;
}

public class UnityJellySprite : MonoBehaviour
{
    public Sprite m_Sprite;
}
