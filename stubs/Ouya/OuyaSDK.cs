// Stand-in for the OUYA SDK's Unity plugin class OuyaSDK (2013): listener registration, the store
// requests and their types. Compile-only for now: registering and requesting do nothing, so no
// product list, purchase or receipt ever arrives (the store answers nothing, and nothing is paid).
using System.Collections.Generic;

public class OuyaSDK {
	public enum OuyaPlayer {
		none = 0,
		player1 = 1,
		player2 = 2,
		player3 = 3,
		player4 = 4
	}

	public interface IPauseListener {
		void OuyaOnPause ();
	}

	public interface IResumeListener {
		void OuyaOnResume ();
	}

	public interface IMenuAppearingListener {
		void OuyaMenuAppearing ();
	}

	public interface IGetProductsListener {
		void OuyaGetProductsOnSuccess (List<Product> products);
		void OuyaGetProductsOnFailure (int errorCode, string errorMessage);
	}

	public interface IPurchaseListener {
		void OuyaPurchaseOnSuccess (Product product);
		void OuyaPurchaseOnFailure (int errorCode, string errorMessage);
	}

	public interface IGetReceiptsListener {
		void OuyaGetReceiptsOnSuccess (List<Receipt> receipts);
		void OuyaGetReceiptsOnFailure (int errorCode, string errorMessage);
	}

	public class Purchasable {
		string m_ProductId;

		public Purchasable (string productId) {
			m_ProductId = productId;
		}

		public static explicit operator Purchasable (string productId) {
			return new Purchasable(productId);
		}
	}

	public class Product {
		string m_Identifier;

		public string getIdentifier () {
			return m_Identifier;
		}
	}

	public class Receipt {
	}

	public static class OuyaJava {
		public static void JavaClearGetProductList () {
		}

		public static void JavaAddGetProduct (Purchasable purchasable) {
		}
	}

	public static void registerPauseListener (IPauseListener listener) {
	}

	public static void unregisterPauseListener (IPauseListener listener) {
	}

	public static void registerResumeListener (IResumeListener listener) {
	}

	public static void unregisterResumeListener (IResumeListener listener) {
	}

	public static void registerMenuAppearingListener (IMenuAppearingListener listener) {
	}

	public static void unregisterMenuAppearingListener (IMenuAppearingListener listener) {
	}

	public static void registerGetProductsListener (IGetProductsListener listener) {
	}

	public static void unregisterGetProductsListener (IGetProductsListener listener) {
	}

	public static void registerPurchaseListener (IPurchaseListener listener) {
	}

	public static void unregisterPurchaseListener (IPurchaseListener listener) {
	}

	public static void registerGetReceiptsListener (IGetReceiptsListener listener) {
	}

	public static void unregisterGetReceiptsListener (IGetReceiptsListener listener) {
	}

	public static void requestProductList (List<Purchasable> purchasables) {
	}

	public static void requestPurchase (Purchasable purchasable) {
	}
}
