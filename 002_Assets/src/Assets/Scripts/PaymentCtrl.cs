using UnityEngine;

// 결제 가격 표시: 콘텐츠 가격(cost)은 센트 단위로 오고, 호출하는 쪽이 CentToDollar로 달러 문자열("1.99", 0이면 "FREE")로 바꿔 넘긴다.
// 결제는 달러로 하므로 화면에는 "$1.99"처럼 달러 표시를 붙인다.
public class PaymentCtrl : MonoBehaviour {

	public string ExchangedPrice(string _dollar) {
		if (_dollar.Equals("FREE")) {
			return _dollar;
		}
		return "$" + _dollar;
	}
}
