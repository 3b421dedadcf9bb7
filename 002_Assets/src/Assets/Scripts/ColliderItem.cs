using UnityEngine;

// 패널 안의 아이템: 가장자리 콜라이더(Collider_L/R, T/B)가 기준 콜라이더(EnableCollider_H/V)에 닿은 수.
// 가로, 세로 둘 다 2이면 아이템이 패널 중앙(보이는 곳)에 있으므로 그 콜라이더를 켠다.
public class ColliderItem : MonoBehaviour {
	public int collidedNum_H;
	public int collidedNum_V;
}
