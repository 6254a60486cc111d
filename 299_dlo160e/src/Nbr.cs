/*
 * Uploads one document in two requests. sj picks a target under the create-session address,
 * optionally a folder's contents, and works out a content type and a convert flag. It then sends
 * an empty first request with Slug and X-Upload-Content-Type headers. The "location" value read
 * from bkp afterwards is the address of the second request, which carries either the local file or
 * the data input. The returned entry's fields, an optional spreadsheet id and success=true are
 * written to the input, and h describes the inputs and outputs.
 */
using System;
namespace dlo160e 
{
  internal class Nbr : Nbd, mG 
  {
    public void sj(Nmx a) 
    {
      string createSessionUrl;
      string authorization;
      string url;
      string folderId;
      string folderName;
      string resolvedFolderId;
      string contentType;
      string type;
      string localFile;
      string data;
      string name;
      string convert;
      NSw fileService;
      NuO headers;
      string response;
      string location;
      string entryPath;
      aN xml;
      string spreadsheetId;
      if (GV.sZ()) 
      {
        (GV).qo(a, ( NSw) default);
      }
      ((mi)this).s = a;
      // Every upload starts from this fixed create-session address. folderid or foldername add
      // "/{id}/contents" exactly as in the listing operation, with folderid checked first.
      createSessionUrl = "https://docs.google.com/feeds/upload/create-session/default/private/full";
      authorization = this.i(a, l);
      url=createSessionUrl;
      folderId=a.Qt(("folderid"));
      folderName=a.Qt(("foldername"));
      if((!GV.BO(folderId))) 
      {
        if(folderId.Contains(("/"))) 
        {
          folderId=NKu.S(folderId, folderId.LastIndexOf(("/")) + 1);
        }
        url=url + ("/") + (folderId) + ("/contents");
      }
      else 
      {
        if((!GV.BO(folderName))) 
        {
          resolvedFolderId=this.i(a, folderName, true);
          url=url + ("/") + (GV.Bd(resolvedFolderId)) + ("/contents");
        }
      }
      contentType = ( string) default;
      type=a.Qt(("type"));
      localFile=a.Qt(("localfile"));
      data=a.Qt(("data"));
      name=a.Qt(("name"));
      // When no type is given, it is taken from the local file, or from the name only if there is
      // no local file. In both cases the string is passed to NKu.S with the index just past its
      // last '.'.
      if(GV.BO(type)) 
      {
        if((!GV.BO(localFile))) 
        {
          type=NKu.S(localFile, localFile.LastIndexOf('.') + 1);
        }
        else 
        {
          if((!GV.BO(name))) 
          {
            type=NKu.S(name, name.LastIndexOf('.') + 1);
          }
        }
      }
      // convert starts as "true". It is set to "false" for txt, htm, html, pdf, sxw, any unlisted
      // type and a missing type. xls, xlsx, doc, docx, ppt, pps, odt, ods, rtf, csv, tsv and tab
      // keep "true". Comparisons use ToLower, so "XLSX" maps like "xlsx".
      convert="true";
      if((!GV.BO(type))) 
      {
        if(type.ToLower().Equals(("xls"))) 
        {
          contentType="application/vnd.ms-excel";
        }
        else 
        {
          if(type.ToLower().Equals(("xlsx"))) 
          {
            contentType="application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
          }
          else 
          {
            if(type.ToLower().Equals(("txt"))) 
            {
              contentType="text/plain";
              convert="false";
            }
            else 
            {
              if(type.ToLower().Equals(("doc"))) 
              {
                contentType="application/msword";
              }
              else 
              {
                if(type.ToLower().Equals(("docx"))) 
                {
                  contentType="application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                }
                else 
                {
                  if((type.ToLower().Equals(("htm")) || type.ToLower().Equals(("html")))) 
                  {
                    contentType="text/html";
                    convert="false";
                  }
                  else 
                  {
                    if(type.ToLower().Equals(("pdf"))) 
                    {
                      contentType="application/pdf";
                      convert="false";
                    }
                    else 
                    {
                      if((type.ToLower().Equals(("ppt")) || type.ToLower().Equals(("pps")))) 
                      {
                        contentType="application/vnd.ms-powerpoint";
                      }
                      else 
                      {
                        if(type.ToLower().Equals(("odt"))) 
                        {
                          contentType="application/vnd.oasis.opendocument.text";
                        }
                        else 
                        {
                          if(type.ToLower().Equals(("ods"))) 
                          {
                            contentType="application/vnd.oasis.opendocument.spreadsheet";
                          }
                          else 
                          {
                            if(type.ToLower().Equals(("rtf"))) 
                            {
                              contentType="application/rtf";
                            }
                            else 
                            {
                              if(type.ToLower().Equals(("csv"))) 
                              {
                                contentType="text/csv";
                              }
                              else 
                              {
                                if((type.ToLower().Equals(("tsv")) || type.ToLower().Equals(("tab")))) 
                                {
                                  contentType="text/tab-separated-values";
                                }
                                else 
                                {
                                  if(type.ToLower().Equals(("sxw"))) 
                                  {
                                    contentType="application/vnd.sun.xml.writer";
                                    convert="false";
                                  }
                                  else 
                                  {
                                    // An unlisted type such as "zip" is sent as text/plain with
                                    // convert=false.
                                    convert="false";
                                    contentType="text/plain";
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      else 
      {
        // With no type at all, the upload is likewise text/plain and not converted.
        convert="false";
        contentType="text/plain";
      }
      // The service stored under "file.service" is only called when the name has to come from the
      // local file.
      fileService=( NSw) a.Qw("file.service");
      // A name is needed for the Slug header. Without a name input it comes from fileService.ol on
      // the local file, and IO failures become GK. With neither a name nor a local file, a
      // DocsUploadException is thrown before any request is sent.
      if(GV.BO(name)) 
      {
        if((!GV.BO(localFile))) 
        {
          try 
          {
            name=fileService.ol(localFile);
          }
          catch( System.IO.IOException ex) 
          {
            throw new GK(ex);
          }
        }
        else 
        {
          throw NlS.P("DocsUploadException", "Provide a name for the document.", new object[0]);   
        }
      }
      // convert is the only query parameter and follows any folder path.
      url=url + ("?convert=") + (convert);
      headers=new NuO();
      headers.W(("Slug"), name);
      headers.W(("X-Upload-Content-Type"), contentType);
      // The first call uses NwS.m with an empty body and no file. Its return value is overwritten
      // by the second call, and the next step reads the "location" key of bkp instead.
      response=N( NwS.m, "", authorization, url, headers, "", contentType, "3.0");
      location = ( string) default;
      // Without a location entry, nothing is uploaded and a DocsUploadException is raised.
      if(bkp.ContainsKey(("location"))) 
      {
        location=( string)(bkp.c("location"));
      }
      else 
      {
        throw NlS.P("DocsUploadException", "The files could not be uploaded.", new object[0]);        
      }
      // The second call uses NwS.F and the same headers, sent to location. localfile is checked
      // first, so when both are set the file path is sent and data is not used. data is tested
      // only against null, so an empty string is still sent as the body.
      if((!GV.BO(localFile))) 
      {
        response=N( NwS.F, "", authorization, location, headers, localFile, contentType, "3.0");
      }
      else 
      {
        if((data != null)) 
        {
          response=N( NwS.F, data, authorization, location, headers, "", contentType, "3.0");
        }
        else 
        {
          throw NlS.P("DocsUploadException", "Either LocalFile or FileData must be specified.", new object[0]);          
        }
      }
      // The upload response is parsed as a single entry rooted at /entry.
      entryPath="/entry";
      xml=new aN(a, response);
      ( a).hh(("title"), xml.R((entryPath) + ("/title"), ((string) default)));
      ( a).hh(("id"), xml.R((entryPath) + ("/id"), ((string) default)));
      ( a).hh(("rss:guid"), xml.R((entryPath) + ("/id"), ((string) default)));
      ( a).hh(("pdflink"), xml.R((entryPath) + ("/content"), ("src")));
      xml.c(("label"), (entryPath) + ("/category[@scheme='http://schemas.google.com/g/2005/labels']"), ("@label"));
      ( a).hh(("kind"), xml.R((entryPath) + ("/category[@scheme='http://schemas.google.com/g/2005#kind']"), ("label")));
      ( a).hh(("acllink"), xml.R((entryPath) + ("/gd:feedLink[@rel='http://schemas.google.com/acl/2007#accessControlList']"), ("href")));
      ( a).hh(("weblink"), xml.R((entryPath) + ("/link[@rel='alternate']"), ("href")));
      ( a).hh(("rss:link"), xml.R((entryPath) + ("/link[@rel='alternate']"), ("href")));
      // A spreadsheet id is produced only when the entry has a tablesfeed link. Its href is passed
      // to NKu.k with the index of "/tables", and the result is stored as spreadsheetid.
      spreadsheetId=xml.R((entryPath) + ("/link[@rel='http://schemas.google.com/spreadsheets/2006#tablesfeed']"), ("href"));
      if((!GV.BO(spreadsheetId))) 
      {
        spreadsheetId=NKu.k(spreadsheetId, 0, spreadsheetId.IndexOf(("/tables")));
        ( a).hh(("spreadsheetid"), spreadsheetId);
      }
      ( a).hh(("success"), ("true"));
      ( a).hv(("Document uploaded"), ( NSw) default);
    }
    /// <summary>
    /// Builds the rsb:info description the same way as the other operations, adding NwS.Y after the
    /// inputs and before the outputs.
    /// </summary>
    public string h() 
    {
      NKF a = new NKF();
      a.GY
      ( 
        "<rsb:info desc='Uploads a document to Google Docs.'>"
);
      a.GY
      ( 
          NwS.t
);
      a.GY
      ( 
          NwS.bkl
);
      a.GY
      ( 
          NwS.bkm
);
      a.GY
      ( 
          NwS.bkn
);
      a.GY
      ( 
          Nbd.K
);
      a.GY
      ( 
          Nbd.g
);
      a.GY
      ( 
        NwS.H
);
      a.GY
      ( 
        "<input name='localfile'     desc='Path to the local file to upload.' />"
);
      a.GY
      ( 
        "<input name='data'          desc='The data to upload, overrides localfile.' />"
);
      a.GY
      ( 
        "<input name='name'          desc='Name assigned to the new document on Google. If not specified the name of the local file will be used.' />"
);
      a.GY
      ( 
        "<input name='type'          desc='Type of document. If not specified the file extension is used.' values='CSV,DOC,DOCX,HTM,HTML,ODS,ODT,PDF,PPS,PPT,RTF,SXW,TAB,TSV,TXT,XLS,XLSX' />"
);
      a.GY
      ( 
        "<input name='folderid'      desc='The ID of the folder where the document is to be located. This can be obtained by a call to googleDocsListDocs with showfolders true. This should appear as folder:XXXXXXX and not the entire http:// url. You may also have to replace %3A with a : ' />"
);
      a.GY
      ( 
        "<input name='foldername'    desc='Name of the folder where the document is to be located.' />"
);
      a.GY
      ( 
        NwS.Y
);
      a.GY
      ( 
        "<output name=acllink        desc='Link to the document&apos;s ACL feed.' />"
);
      a.GY
      ( 
        "<output name=id             desc='The ID assigned to the document.' />"
);
      a.GY
      ( 
        "<output name=kind           desc='The type of document (document, spreadsheet, presentation, pdf).' />"
);
      a.GY
      ( 
        "<output name=label#         desc='Label associated with the document (i.e. starred, etc.).' />"
);
      a.GY
      ( 
        "<output name=pdflink        desc='Link to the PDF version of the file.' />"
);
      a.GY
      ( 
        "<output name=success        desc='Indication that the operation was successfully completed.'  />"
);
      a.GY
      ( 
        "<output name=title          desc='The title for the document.' />"
);
      a.GY
      ( 
        "<output name=weblink        desc='The URL that represents a web link to this document.' />"
);
      a.GY
      ( 
        "</rsb:info>"
);
      string d = a.ToString();
      return  d;
    }
  }
}
