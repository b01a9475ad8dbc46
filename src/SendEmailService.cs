/*
 * Builds and sends a plain-text UTF-8 mail over SMTP, optionally with one attachment, and reports
 * success as a bool. The SMTP host comes from the sender's domain, and the sender address and
 * password are the credentials. A failure inside Send is logged through ErrLogInfo and returned as
 * false. Errors raised while the message is being built, such as a malformed address, are not
 * caught and reach the caller.
 */
using System;
using System.Text;
using System.Net.Mail;

namespace BLL
{
    public class SendEmailService
    {
        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="sender">发件人</param>
        /// <param name="receiver">收件人（可填多个）</param>
        /// <param name="title">标题</param>
        /// <param name="content">正文</param>
        /// <param name="FulPath">附件路径</param>
        /// <param name="passWord">密码</param>
        /// <returns></returns>
        public static bool SendEmail(string sender, string receiver, string title, string content, string FulPath, string passWord)
        {
            bool result = true;
            MailMessage message = new MailMessage();//实例化一个邮件类 (邮件的主体内容）   
            string sendMail = sender;//发件人 
            MailAddress addresser = new MailAddress(sendMail);//实例化发件人       
            message.SubjectEncoding = Encoding.UTF8;//标题格式为UTF8   
            message.BodyEncoding = Encoding.UTF8;//正文格式为UTF8  
            string receiverMail = "";
            // Appending ';' and skipping empty pieces makes "a;b" and "a;b;" add the same two
            // recipients. For "Name <addr>" only the text after '<' is kept, with '>' turned into
            // a space. An entry without '<' gets IndexOf -1, so Substring(0) keeps it whole.
            foreach (string er in (receiver + ";").Split(';'))
            {
                if (er != string.Empty)
                {
                    if (er.IndexOf('<') > 0)
                        receiverMail = er.Substring(er.IndexOf('<') + 1).Replace('>', ' ');
                    else
                        receiverMail = er.Substring(er.IndexOf('<') + 1).Replace('>', ' ');
                    message.To.Add(new MailAddress(receiverMail));//将收件人添加到集合
                }
            }
            message.From = addresser;//发件人的邮箱地址       
            message.Subject = title; //邮箱主题   
            message.Body = content;//正文   
            message.IsBodyHtml = false;//邮件内容不支持ＨＴＭＬ  
            if (!string.IsNullOrEmpty(FulPath))
            {
                message.Attachments.Add(new Attachment(FulPath));//添加附件  
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;
            }

            // The host is "smtp." plus the text after the sender's last '@'. A sender with no '@'
            // gives LastIndexOf -1, so the whole sender string is appended.
            SmtpClient client = new SmtpClient("smtp." + sendMail.Substring(sendMail.LastIndexOf("@") + 1));
            client.DeliveryMethod = SmtpDeliveryMethod.PickupDirectoryFromIis; //设置邮件的传送方式 
            client.Timeout = 60000;//邮件发送等待时间     
            client.UseDefaultCredentials = false;//不使用默认凭据   
            client.Credentials = new System.Net.NetworkCredential(sendMail, passWord);//发件人的用户和密码(邮箱账户密码)  
            client.DeliveryMethod = SmtpDeliveryMethod.Network;//邮件发送方式;通过网络发送到Smtp服务器  
            try
            {
                client.Send(message);//发送信息     
            }
            catch (Exception ex)
            {
                result = false;
                ErrLogInfo.WriteLog(ex);
            }
            message.Dispose();
            return result;

        }
    }
}
