// Stand-in for the OUYA SDK's Unity plugin class OuyaSDK (2013): listener registration, the store
// requests and their types. It keeps the registered listeners. The store answers through
// OuyaGameObject on a later frame, as the console's messages would arrive: a product list asked for
// comes back with those products, and a purchase is answered unpaid (the purchase listeners' failure)
// unless a test has set AnswerPaid. Pausing or resuming the app (Host.Pause) reaches the pause and
// resume listeners.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OuyaSDK {
	// Stand-in only: set by a test's own call (nothing in the game or the example sets it); while true
	// the store answers a purchase as paid.
	public static bool AnswerPaid;

	const int PURCHASE_NOT_PAID = 1;

	// The game only casts a player number to it.
	public enum OuyaPlayer {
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
		internal readonly string m_ProductId;

		public Purchasable (string productId) {
			m_ProductId = productId;
		}

		public static explicit operator Purchasable (string productId) {
			return new Purchasable(productId);
		}
	}

	public class Product {
		string m_Identifier;

		internal Product (string identifier) {
			m_Identifier = identifier;
		}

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

	// The listeners registered for one kind of callback, in registration order.
	static class Registered<T> where T : class {
		internal static readonly List<T> All = new List<T>();
	}

	static void Register<T> (T listener) where T : class {
		if (listener != null && !Registered<T>.All.Contains(listener))
			Registered<T>.All.Add(listener);
	}

	static void Unregister<T> (T listener) where T : class {
		Registered<T>.All.Remove(listener);
	}

	// The registered listeners still alive: a destroyed object (or one left from an engine reset) hears
	// nothing and is dropped.
	static T[] Live<T> () where T : class {
		Registered<T>.All.RemoveAll(l => l is UnityEngine.Object && (UnityEngine.Object)(object)l == null);
		return Registered<T>.All.ToArray();
	}

	static readonly Action<bool> s_PauseHook = OnAppPause;

	static void HookPause () {
		if (!Host.PauseHooks.Contains(s_PauseHook))
			Host.PauseHooks.Add(s_PauseHook);
	}

	static void OnAppPause (bool paused) {
		if (paused) {
			foreach (IPauseListener listener in Live<IPauseListener>())
				listener.OuyaOnPause();
		} else {
			foreach (IResumeListener listener in Live<IResumeListener>())
				listener.OuyaOnResume();
		}
	}

	public static void registerPauseListener (IPauseListener listener) {
		HookPause();
		Register(listener);
	}

	public static void unregisterPauseListener (IPauseListener listener) {
		Unregister(listener);
	}

	public static void registerResumeListener (IResumeListener listener) {
		HookPause();
		Register(listener);
	}

	public static void unregisterResumeListener (IResumeListener listener) {
		Unregister(listener);
	}

	public static void registerMenuAppearingListener (IMenuAppearingListener listener) {
		Register(listener);
	}

	public static void unregisterMenuAppearingListener (IMenuAppearingListener listener) {
		Unregister(listener);
	}

	public static void registerGetProductsListener (IGetProductsListener listener) {
		Register(listener);
	}

	public static void unregisterGetProductsListener (IGetProductsListener listener) {
		Unregister(listener);
	}

	public static void registerPurchaseListener (IPurchaseListener listener) {
		Register(listener);
	}

	public static void unregisterPurchaseListener (IPurchaseListener listener) {
		Unregister(listener);
	}

	public static void registerGetReceiptsListener (IGetReceiptsListener listener) {
		Register(listener);
	}

	public static void unregisterGetReceiptsListener (IGetReceiptsListener listener) {
		Unregister(listener);
	}

	// The store's answers arrive through the SDK's scene object; without one nothing answers.
	static void Answer (Action answer) {
		if (OuyaGameObject.Singleton != null)
			OuyaGameObject.Singleton.Receive(answer);
	}

	public static void requestProductList (List<Purchasable> purchasables) {
		List<Product> products = new List<Product>();
		foreach (Purchasable purchasable in purchasables)
			products.Add(new Product(purchasable.m_ProductId));
		Answer(() => {
			foreach (IGetProductsListener listener in Live<IGetProductsListener>())
				listener.OuyaGetProductsOnSuccess(new List<Product>(products));
		});
	}

	public static void requestPurchase (Purchasable purchasable) {
		Product product = new Product(purchasable.m_ProductId);
		bool paid = AnswerPaid;
		Answer(() => {
			foreach (IPurchaseListener listener in Live<IPurchaseListener>()) {
				if (paid)
					listener.OuyaPurchaseOnSuccess(product);
				else
					listener.OuyaPurchaseOnFailure(PURCHASE_NOT_PAID, "The purchase was not paid.");
			}
		});
	}
}
