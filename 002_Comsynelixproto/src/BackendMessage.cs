/*
 * Declares the message shapes sent toward the Android side. BackendMessage has one slot for a
 * Facebook payload and one for a Twitter payload, and each payload holds a ForceLogin flag and a
 * list of string parameters. GetMarketSKUsDetail names a purchase market and the SKU names to
 * query. Each class has a nested Builder whose methods return that Builder, so calls can be
 * chained.
 */
using System.Collections.Generic;

namespace Com.synelix.proto
{
  // Messages to the Android side (com/synelix/services/*Helper.cs, API.cs).

  public class BackendMessage : Message<BackendMessage, BackendMessage.Builder>
  {
    /// <summary>
    /// Both payload properties read through G with the property's type and write through S. Nothing
    /// in this class decides which of the two a caller fills.
    /// </summary>
    public FacebookSendData SendFacebook { get => G<FacebookSendData>(); set => S(value); }
    public TwitterSendData SendTwitter { get => G<TwitterSendData>(); set => S(value); }

    /// <summary>
    /// Each method returns the Builder, so setSendFacebook and setSendTwitter can be chained in one
    /// expression.
    /// </summary>
    public class Builder : MessageBuilder<BackendMessage, Builder>
    {
      public Builder setSendFacebook(FacebookSendData v) => Set(v);
      public Builder setSendTwitter(TwitterSendData v) => Set(v);
    }
  }

  /// <summary>
  /// FacebookSendData and TwitterSendData declare the same two fields and the same builder methods,
  /// so keep them in step when editing either one.
  /// </summary>
  public class FacebookSendData : Message<FacebookSendData, FacebookSendData.Builder>
  {
    public bool ForceLogin { get => G<bool>(); set => S(value); }
    public List<string> Param { get => L<string>(); set => S(value); }

    public class Builder : MessageBuilder<FacebookSendData, Builder>
    {
      public Builder setForceLogin(bool v) => Set(v);
      /// <summary>
      /// Param is a list, so its builder method is addParam, which takes one string per call,
      /// rather than a setter for the whole list. Call it once for each parameter.
      /// </summary>
      public Builder addParam(string v) => Add(v);
    }
  }

  public class TwitterSendData : Message<TwitterSendData, TwitterSendData.Builder>
  {
    public bool ForceLogin { get => G<bool>(); set => S(value); }
    public List<string> Param { get => L<string>(); set => S(value); }

    public class Builder : MessageBuilder<TwitterSendData, Builder>
    {
      public Builder setForceLogin(bool v) => Set(v);
      public Builder addParam(string v) => Add(v);
    }
  }

  /// <summary>
  /// Pairs a single PurchaseMarket with a list of SKU names. addQuerySkuNames takes one name per
  /// call.
  /// </summary>
  public class GetMarketSKUsDetail : Message<GetMarketSKUsDetail, GetMarketSKUsDetail.Builder>
  {
    public PurchaseMarket Market { get => G<PurchaseMarket>(); set => S(value); }
    public List<string> QuerySkuNames { get => L<string>(); set => S(value); }

    public class Builder : MessageBuilder<GetMarketSKUsDetail, Builder>
    {
      public Builder setMarket(PurchaseMarket v) => Set(v);
      public Builder addQuerySkuNames(string v) => Add(v);
    }
  }
}
