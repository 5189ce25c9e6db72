/*
 * Lists the by-products an item can give when it is merged.
 */
using System;

[Serializable]
public class ItemMergeBehaviour
{
  public ByProduct[] byProducts;
}
