using System;

namespace DynamoDbConnector {
	    internal class ConnectionParameters {
  //Pull out of the open API _connection and assume anything we find there is sent here
  public static void AddConnectionParameters(ConnectorContext od, ColumnInfo vg) {
    LanguageService excService = (LanguageService)od.Qw("language.service");
 	ColumnInfo con = excService.QU("_connection");
  
    //Transfer everything
    ApiHelper.Vm(vg, con);

    //Load the required fields
    if (!(ApiHelper.yP(con.LQ("AccessKey")))) {
      vg.Lm("accesskey", con.LQ("AccessKey"));
    } else {
      throw ExceptionFactory.j("Connection Exception", "An Access Key must be specified to connect to DynamoDB.");
    }
    if (!(ApiHelper.yP(con.LQ("SecretKey")))) {
      vg.Lm("secretkey", con.LQ("SecretKey"));
    } else {
      throw ExceptionFactory.j("Connection Exception", "A Secret Key must be specified to connect to DynamoDB.");
    }

    //...plus optional fields
    if (!(ApiHelper.yP(con.LQ("Domain")))) {
      vg.Lm("domain", con.LQ("Domain"));
    }
    if (!(ApiHelper.yP(con.LQ("Region")))) {
      vg.Lm("region", con.LQ("Region"));
    }
    if (!(ApiHelper.yP(con.LQ("Url")))) {
      vg.Lm("url", con.LQ("Url"));
    }
  }
}

}
