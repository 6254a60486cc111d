/*
 * Registers a device. It makes a random device name and password, hands them with a file name to
 * Kq.S when a file name is set, and sends a DeviceAddRequest built from them through IDe.h. It
 * then reports whether the response's success node read true, along with the generated
 * credentials. The request builder R reads the two credential fields, so they must be assigned
 * before R runs.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace rms220i{/// <summary>
/// AddDeviceCommand generates a registration for the SecureToken service.
/// </summary>
internal class IMH:ItA,RY {
public string Fl(){string result="";
return result;
}

/// <summary>
/// Credentials are saved before the request is sent, so a failed save stops the command with
/// nothing sent.
/// </summary>
public void Oz(MxH mirTransaction){T(mirTransaction);IHN.V(IHN.Q,v);IHN.V("_persist_serverversion",v);deviceName=GenerateRandomString("",24);devicePassword=GenerateRandomString("",24);SaveDeviceCredentials(mirTransaction,deviceName,devicePassword);string response=IDe.h(v,"https://login.live.com/ppsecure/DeviceAddCredential.srf",R(),"application/soap+xml",null,v.tq(IHN.AN),AC.R(v.tq(IHN.As),0),M);
DFC reader=new DFC();
reader.GQ(response);
// A missing success node or any read error counts as failure rather than aborting the command.
try{reader.Y("/DeviceAddResponse/success");
if(reader.H().ToLower().Equals("true")){mirTransaction.hr("success","true");
} else {mirTransaction.hr("success","false");
}} catch(Exception){mirTransaction.hr("success","false");
}mirTransaction.hr("devicename",deviceName);
mirTransaction.hr("devicepassword",devicePassword);
mirTransaction.te();
}protected internal string R(){string clientName,request;
Guid clientId=Guid.NewGuid();
clientName=clientId.ToString();
request=AC.kL("<DeviceAddRequest>"+"  <ClientInfo name=\"{0}\" version=\"1.0\"/>"+"  <Authentication>"+"   <Membername>{1}{2}</Membername>"+"   <Password>{3}</Password>"+"  </Authentication>"+"</DeviceAddRequest>",clientName,"11",deviceName,devicePassword);
return request;
}private static string GenerateRandomString(string alphabet,int length){char[] result=new char[length];
char[] characters=alphabet.ToCharArray();
int spaceIndex=-1;
for(int i=0;
i<characters.Length;
i++){if(' '==characters[i]) {spaceIndex=i;
}}RandomNumberGenerator random=RandomNumberGenerator.Create();
for(int position=0;
position<length;
position++){int count=characters.Length;
if(-1!=spaceIndex&&(0==position||length==position+1)) {count--;
}int index=NextRandom(random,count);
if(characters.Length!=count&&index>=spaceIndex) {index++;
}result[position]=characters[index];
}random.Dispose();
string text=new string(result);
return text;
}private static int NextRandom(RandomNumberGenerator random,int max){if(max<=1){return 0;
}byte[] buffer=new byte[4];
// Rejection sampling removes modulo bias. For max 10, limit is 4294967290, a multiple of 10, and
// any larger draw is retried.
uint limit=uint.MaxValue-(uint.MaxValue%(uint)max);
uint value;
do{random.GetBytes(buffer);
value=BitConverter.ToUInt32(buffer,0);
}while(value>=limit);
return (int)(value%(uint)max);
}/// <summary>
/// Writes the device name and the device password to the token store.
/// </summary>
/// <param name="mirTransaction">Contains connection properties.</param>
/// <param name="name">The device name.</param>
/// <param name="password">The device password.</param>
private void SaveDeviceCredentials(MxH mirTransaction,string name,string password){WriteDeviceCredentials(mirTransaction,name,password);
}private void WriteDeviceCredentials(MxH mirTransaction,string name,string password) {string fileName=mirTransaction.th(IHN.Ae);
if(AC.OJ(fileName)){return;
}if(AC.ss(fileName)){throw IMv.H("CoreException","The device credentials could not be saved. The file already exists.");
}string protectionKey=mirTransaction.th(IHN.At);
// With a protection key, the password goes through Nt.x before it is written. Without one, it is
// written as given.
try{if(AC.OJ(protectionKey)) {Kq.S(mirTransaction,string.Format("<?xml version=\"1.0\"?>\n<Data version=\"1\">\n  <User username=\"{0}\" type=\"Logical\">\n    <Pwd>{1}</Pwd>\n  </User>\n</Data>",name,password),fileName,1);
} else {Kq.S(mirTransaction,string.Format("<?xml version=\"1.0\"?>\n<Data version=\"1\">\n  <User username=\"{0}\" type=\"Logical\">\n    <Pwd>{1}</Pwd>\n  </User>\n</Data>",name,Nt.x(protectionKey,AC.Ft(password))),fileName,1);
}}catch(Exception exception){throw IMv.H("CoreException","The device name and password could not be saved: {0}",AC.Fr(exception));
}}private string deviceName="";
private string devicePassword="";
}// end of class AddDeviceCommand
}
