using UnityEngine;
using System.Collections;

// 결제 가격 표시: 콘텐츠 가격(cost)은 센트 단위로 오고, 호출하는 쪽이 CentToDollar로 달러 문자열("1.99", 0이면 "FREE")로 바꿔 넘긴다.
// 결제는 달러로 하므로 화면에는 "$1.99"처럼 달러 표시를 붙인다.
public class PaymentCtrl : MonoBehaviour {

	public string ExchangedPrice(string _dollar) {
		if (_dollar.Equals("FREE")) {
			return _dollar;
		}
		return "$" + _dollar;
	}

	// 결제: 등록된 카드(card+member_id)로 Stripe 토큰을 받고, 그 토큰으로 회원, 콘텐츠, 금액(센트)을 결제 페이지에 보낸다.
	// 결제되면 서버가 구매 기록(contents_payment_log)에 남긴다. 결과(성공 여부)는 _done으로 알린다.
	public static IEnumerator Pay(string _contents_id, string _cent, System.Action<bool> _done) {
		string member_id = Load.LoadString("member_id");
		string[] card = Load.LoadStringArray("card" + member_id);
		WWWForm form = new WWWForm();
		form.AddField("number", card[0]);
		form.AddField("exp_month", card[1]);
		form.AddField("exp_year", card[2]);
		form.AddField("cvc", card[3]);
		WWW token = new WWW("https://api.example/stripe/simple/create_token2.php", form);
		yield return token;
		if (token.error != null || !token.text.Contains("tok")) {
			Debug.Log("[Error] payment " + token.error);
			_done(false);
			yield break;
		}

		WWWForm chargeForm = new WWWForm();
		chargeForm.AddField("member_id", member_id);
		chargeForm.AddField("contents_id", _contents_id);
		chargeForm.AddField("price", _cent);
		chargeForm.AddField("token", token.text);
		WWW charge = new WWW("https://api.example/stripe/simple/charge.php", chargeForm);
		yield return charge;
		if (charge.error != null) {
			Debug.Log("[Error] payment " + charge.error);
		}
		_done(charge.error == null);
	}
}
