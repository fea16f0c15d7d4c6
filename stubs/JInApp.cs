// Stand-in for the app store's billing that JInApp fronts on a device. It answers unpaid and grants
// nothing; only a test's own call sets paid, and then the menu is told the item was bought.
using UnityEngine;

public class JInApp : MonoBehaviour
{
    public static JInApp instance;
    public static bool paid;

    void Awake()
    {
        instance = this;
    }

    public void PurchaseItem(int item)
    {
        if (!paid)
        {
            Debug.Log("billing: item " + item + " was not paid");
            return;
        }
        Debug.Log("billing: item " + item + " paid");
        if (Menu.instance)
            Menu.instance.OnCallBackPurchasedItem(item);
    }
}
