// Stand-in for the in-app billing service: answers every purchase unpaid unless a test says otherwise.
using UnityEngine;

namespace Stores
{
    public static class BillingStore
    {
        // Only a test's own call may set this; the example host never does.
        public static bool AnswersPaid;

        public static bool Purchase(string productId)
        {
            Debug.Log("Store purchase " + productId + ": " + (AnswersPaid ? "paid" : "unpaid"));
            return AnswersPaid;
        }
    }
}
