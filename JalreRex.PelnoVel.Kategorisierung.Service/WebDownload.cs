/*
 * WebClient that sets its Timeout, in milliseconds, on each request it creates; the parameterless
 * constructor uses 2500.
 */
using System;
using System.Net;

namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    class WebDownload : WebClient
    {
        public int Timeout { get; set; }

        public WebDownload() : this(2500) { }

        public WebDownload(int timeout)
        {
            this.Timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            // The timeout is applied only when the base class actually returned a request, so a
            // null result is passed through unchanged.
            if (request != null)
            {
                request.Timeout = Timeout;
            }
            return request;
        }
    }
}
