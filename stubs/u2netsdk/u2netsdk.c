/* Stand-in for the native network SDK u2netsdk (the u2_* functions that U2NetSDKBridge.cs calls): named task
 * loops with their send and receive queues, HTTP tasks over plain sockets (http:// only), a WebSocket client loop,
 * version name/code and the network check. Built into libu2netsdk.so by Game.csproj.
 *
 * Marshalling as the C# side declares it: strings arrive as UTF-8 const char* (may be NULL), StringBuilder and
 * byte[] out-buffers come with the capacity the C# passes, bool (return or argument) is a 4-byte int, long is
 * int64_t. Every int function returns 0 on success and a negative value on failure unless it returns a length.
 *
 * Each loop has a worker thread while it runs. The C# side posts into the send queue and polls the receive queue
 * once per frame (count, front, read by guid, pop). All queues are guarded by one mutex; network I/O happens
 * outside it in short poll slices, so quit/destroy are noticed within a few milliseconds. */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <netdb.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>
#include <netinet/in.h>
#include <netinet/tcp.h>

/* version of this SDK: the client falls back to 41 when it cannot read "4.1" (UpdateTipsManager), and the
 * code is compared with System.Version, so it is dotted */
#define U2_VERSION_NAME "4.1"
#define U2_VERSION_CODE "4.1.0"

/* loop type strings: the loop names U2NetSDKBridge passes as types */
#define TYPE_HTTP "OT_ActiveHttpTaskLoop"
#define TYPE_WS   "OT_BridgeWsTaskLoop"

enum { LOOP_HTTP = 1, LOOP_WS = 2 };
enum { HTTP_GET = 0, HTTP_POST = 1, HTTP_PUT = 2, HTTP_DELETE = 3, HTTP_TYPES = 4 };

/* result codes of a failed HTTP task (3..6 as NetManager.onHttpCallback lists them) */
enum {
    HTTPERR_BAD_URL = 1,         /* malformed url, unsupported scheme or request type */
    HTTPERR_CONNECT = 2,         /* host not resolved, connection refused */
    HTTPERR_TIMEOUT = 3,         /* 请求超时: connect timed out */
    HTTPERR_ABORTED = 4,         /* 请求被终止: loop quit or destroyed */
    HTTPERR_SEND_TIMEOUT = 5,    /* 发送数据超时 */
    HTTPERR_RECV_TIMEOUT = 6,    /* 接收数据超时 */
    HTTPERR_BAD_RESPONSE = 7,    /* connection closed before a whole response arrived */
};

#define SLICE_MS 20

typedef struct item {
    struct item *next;
    char guid[40];
    const char *type;            /* WebSocket result: OT_Ws...RST or OT_WsRecvRST for data */
    int httpType;
    char *url;                   /* HTTP task */
    unsigned char *data;         /* request body / response content / ws payload / close reason */
    size_t len;
    int isBinary;
    int success;                 /* HTTP result */
    int64_t code;
    char *error;
    int64_t recvTime;
} item_t;

typedef struct { item_t *head, *tail; int count; } queue_t;

typedef struct header { struct header *next; char *text; } header_t;

typedef struct loop {
    struct loop *next;
    char *name;
    int kind;
    int started;                 /* active: run and not quit (WebSocket: and the connection not ended) */
    int paused;                  /* pauseTaskLoop / app pause: the worker takes no send tasks */
    volatile int quit;           /* the worker must stop */
    int workerRunning;
    int hasThread;
    pthread_t thread;
    pthread_cond_t cond;
    queue_t sendQ, recvQ;
    header_t *headers[HTTP_TYPES];
    int httpConnectTimeout, httpReadTimeout;      /* seconds */
    char *wsUrl;
    int wsConnectTimeout, wsRespTimeout;          /* seconds; respTimeout 0 = none */
    int rise, drop, max, overstock;
    int closeByPause, reopenOnResume;
} loop_t;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static int g_inited = 0;
static int g_appPaused = 0;
static loop_t *g_loops = NULL;
static char g_gameName[128];
static uint64_t g_guidCounter = 0;
static uint64_t g_rand = 0;

/* ------------------------------------------------------------------ helpers */

static int64_t now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return (int64_t)tv.tv_sec * 1000 + tv.tv_usec / 1000;
}

static char *dupstr(const char *s)
{
    return strdup(s ? s : "");
}

/* copies a string into a StringBuilder buffer of len chars, NUL-terminated; returns the length written */
static int out_str(char *out, int len, const char *s)
{
    if (!out || len <= 0) return 0;
    size_t n = strlen(s ? s : "");
    if (n > (size_t)(len - 1)) n = (size_t)(len - 1);
    memcpy(out, s, n);
    out[n] = 0;
    return (int)n;
}

/* copies bytes into a byte[] buffer of len bytes; returns the count copied */
static int out_bytes(unsigned char *out, int len, const void *p, size_t n)
{
    if (!out || len <= 0 || !p) return 0;
    if (n > (size_t)len) n = (size_t)len;
    memcpy(out, p, n);
    return (int)n;
}

static uint64_t next_rand(void)   /* xorshift64*, under g_lock */
{
    if (g_rand == 0) g_rand = (uint64_t)now_ms() ^ ((uint64_t)getpid() << 32) ^ 0x9E3779B97F4A7C15ULL;
    g_rand ^= g_rand >> 12; g_rand ^= g_rand << 25; g_rand ^= g_rand >> 27;
    return g_rand * 0x2545F4914F6CDD1DULL;
}

static void new_guid(char *guid)      /* under g_lock */
{
    uint64_t r = next_rand();
    ++g_guidCounter;
    snprintf(guid, 40, "%08x-%04x-%04x-%04x-%012llx", (unsigned)(r >> 32), (unsigned)(r >> 16) & 0xffff,
             (unsigned)r & 0xffff, (unsigned)(g_guidCounter >> 48) & 0xffff,
             (unsigned long long)(g_guidCounter & 0xffffffffffffULL));
}

static void item_free(item_t *it)
{
    if (!it) return;
    free(it->url); free(it->data); free(it->error); free(it);
}

static void q_push(queue_t *q, item_t *it)
{
    it->next = NULL;
    if (q->tail) q->tail->next = it; else q->head = it;
    q->tail = it; q->count++;
}

static void q_push_front(queue_t *q, item_t *it)
{
    it->next = q->head; q->head = it;
    if (!q->tail) q->tail = it;
    q->count++;
}

static item_t *q_pop(queue_t *q)
{
    item_t *it = q->head;
    if (!it) return NULL;
    q->head = it->next;
    if (!q->head) q->tail = NULL;
    q->count--;
    it->next = NULL;
    return it;
}

static void q_clear(queue_t *q)
{
    item_t *it;
    while ((it = q_pop(q))) item_free(it);
}

static item_t *q_find(queue_t *q, const char *guid)
{
    if (!guid) return NULL;
    for (item_t *it = q->head; it; it = it->next)
        if (strcmp(it->guid, guid) == 0) return it;
    return NULL;
}

static loop_t *find_loop(const char *name)   /* under g_lock */
{
    if (!name) return NULL;
    for (loop_t *l = g_loops; l; l = l->next)
        if (strcmp(l->name, name) == 0) return l;
    return NULL;
}

/* a WebSocket event (open, close, error, overstock) or received data, under g_lock */
static void push_ws_event(loop_t *l, const char *type, const void *data, size_t len, int64_t recvTime)
{
    item_t *it = calloc(1, sizeof(item_t));
    new_guid(it->guid);
    it->type = type;
    if (len) { it->data = malloc(len); memcpy(it->data, data, len); }
    it->len = len;
    it->recvTime = recvTime;
    q_push(&l->recvQ, it);
}

/* ------------------------------------------------------------------ urls and sockets */

typedef struct {
    char host[256];
    char port[8];
    char hostHeader[272];
    char *target;                /* path?query, percent-encoded where a request line cannot hold the byte */
} url_t;

/* only http:// (or ws:// when ws is set); returns 0 when parsed */
static int parse_url(const char *url, int ws, url_t *u)
{
    const char *scheme = ws ? "ws://" : "http://";
    memset(u, 0, sizeof(*u));
    if (!url || strncasecmp(url, scheme, strlen(scheme)) != 0) return -1;
    const char *p = url + strlen(scheme);
    const char *end = p + strcspn(p, "/?#");
    const char *colon = memchr(p, ':', (size_t)(end - p));
    size_t hlen = (size_t)((colon ? colon : end) - p);
    if (hlen == 0 || hlen >= sizeof(u->host)) return -1;
    memcpy(u->host, p, hlen);
    if (colon) {
        size_t plen = (size_t)(end - colon - 1);
        if (plen == 0 || plen >= sizeof(u->port)) return -1;
        memcpy(u->port, colon + 1, plen);
        for (size_t i = 0; i < plen; i++) if (u->port[i] < '0' || u->port[i] > '9') return -1;
    } else {
        strcpy(u->port, "80");
    }
    memcpy(u->hostHeader, p, (size_t)(end - p));
    const char *path = end;
    size_t n = strcspn(path, "#");
    char *t = malloc(n * 3 + 2), *o = t;
    if (*path != '/') *o++ = '/';
    for (size_t i = 0; i < n; i++) {
        unsigned char c = (unsigned char)path[i];
        if (c <= 0x20 || c >= 0x7f || strchr("\"<>\\^`{|}", c)) {
            o += sprintf(o, "%%%02X", c);
        } else {
            *o++ = (char)c;
        }
    }
    *o = 0;
    u->target = t;
    return 0;
}

/* connects with a timeout, watching *quit; returns the fd, or -HTTPERR_xxx */
static int connect_to(const url_t *u, int timeoutSec, volatile int *quit, char *err, size_t errlen)
{
    struct addrinfo hints, *res = NULL;
    memset(&hints, 0, sizeof(hints));
    hints.ai_family = AF_UNSPEC;
    hints.ai_socktype = SOCK_STREAM;
    int rc = getaddrinfo(u->host, u->port, &hints, &res);
    if (rc != 0 || !res) {
        snprintf(err, errlen, "Couldn't resolve host '%s': %s", u->host, gai_strerror(rc));
        return -HTTPERR_CONNECT;
    }
    int result = -HTTPERR_CONNECT;
    snprintf(err, errlen, "Couldn't connect to %s port %s", u->host, u->port);
    int64_t deadline = now_ms() + (int64_t)(timeoutSec > 0 ? timeoutSec : 10) * 1000;
    for (struct addrinfo *ai = res; ai; ai = ai->ai_next) {
        int fd = socket(ai->ai_family, ai->ai_socktype | SOCK_CLOEXEC, ai->ai_protocol);
        if (fd < 0) continue;
        fcntl(fd, F_SETFL, fcntl(fd, F_GETFL) | O_NONBLOCK);
        rc = connect(fd, ai->ai_addr, ai->ai_addrlen);
        if (rc != 0 && errno != EINPROGRESS) {
            snprintf(err, errlen, "Couldn't connect to %s port %s: %s", u->host, u->port, strerror(errno));
            close(fd);
            continue;
        }
        while (rc != 0) {
            if (quit && *quit) { close(fd); freeaddrinfo(res); snprintf(err, errlen, "aborted"); return -HTTPERR_ABORTED; }
            int64_t left = deadline - now_ms();
            if (left <= 0) {
                close(fd); freeaddrinfo(res);
                snprintf(err, errlen, "Connection to %s port %s timed out", u->host, u->port);
                return -HTTPERR_TIMEOUT;
            }
            struct pollfd pfd = { fd, POLLOUT, 0 };
            if (poll(&pfd, 1, left < SLICE_MS ? (int)left : SLICE_MS) > 0) {
                int soerr = 0; socklen_t sl = sizeof(soerr);
                getsockopt(fd, SOL_SOCKET, SO_ERROR, &soerr, &sl);
                if (soerr != 0) {
                    snprintf(err, errlen, "Couldn't connect to %s port %s: %s", u->host, u->port, strerror(soerr));
                    break;
                }
                rc = 0;
            }
        }
        if (rc == 0) {
            int one = 1;
            setsockopt(fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof(one));
            result = fd;
            break;
        }
        close(fd);
    }
    freeaddrinfo(res);
    return result;
}

/* sends all bytes; 0, or -HTTPERR_xxx */
static int send_all(int fd, const void *buf, size_t len, int timeoutSec, volatile int *quit)
{
    const unsigned char *p = buf;
    int64_t deadline = now_ms() + (int64_t)(timeoutSec > 0 ? timeoutSec : 30) * 1000;
    while (len > 0) {
        if (quit && *quit) return -HTTPERR_ABORTED;
        ssize_t n = send(fd, p, len, MSG_NOSIGNAL);
        if (n > 0) { p += n; len -= (size_t)n; continue; }
        if (n < 0 && errno != EAGAIN && errno != EWOULDBLOCK && errno != EINTR) return -HTTPERR_CONNECT;
        if (now_ms() > deadline) return -HTTPERR_SEND_TIMEOUT;
        struct pollfd pfd = { fd, POLLOUT, 0 };
        poll(&pfd, 1, SLICE_MS);
    }
    return 0;
}

/* ------------------------------------------------------------------ HTTP */

typedef struct { unsigned char *p; size_t len, cap; } buf_t;

static void buf_add(buf_t *b, const void *p, size_t n)
{
    if (b->len + n + 1 > b->cap) {
        b->cap = (b->len + n + 1) * 2;
        b->p = realloc(b->p, b->cap);
    }
    memcpy(b->p + b->len, p, n);
    b->len += n;
    b->p[b->len] = 0;
}

static const unsigned char *find_seq(const unsigned char *p, size_t n, const char *s)
{
    size_t sl = strlen(s);
    for (size_t i = 0; i + sl <= n; i++)
        if (memcmp(p + i, s, sl) == 0) return p + i;
    return NULL;
}

/* value of a header inside the header block (case-insensitive name), copied into out */
static int header_value(const char *headers, const char *name, char *out, size_t outlen)
{
    size_t nl = strlen(name);
    for (const char *line = strstr(headers, "\r\n"); line && line[2]; line = strstr(line + 2, "\r\n")) {
        const char *h = line + 2;
        if (strncasecmp(h, name, nl) == 0 && h[nl] == ':') {
            h += nl + 1;
            while (*h == ' ' || *h == '\t') h++;
            size_t vl = strcspn(h, "\r\n");
            if (vl >= outlen) vl = outlen - 1;
            memcpy(out, h, vl); out[vl] = 0;
            return 1;
        }
    }
    return 0;
}

/* decodes a chunked body; 1 when complete (out filled), 0 when more bytes are needed */
static int dechunk(const unsigned char *p, size_t n, buf_t *out)
{
    size_t i = 0;
    out->len = 0;
    for (;;) {
        const unsigned char *eol = find_seq(p + i, n - i, "\r\n");
        if (!eol) return 0;
        size_t size = strtoul((const char *)p + i, NULL, 16);
        i = (size_t)(eol - p) + 2;
        if (size == 0) return find_seq(p + i, n - i, "\r\n") != NULL;   /* no trailers: the blank line */
        if (n - i < size + 2) return 0;
        buf_add(out, p + i, size);
        i += size + 2;
    }
}

typedef struct {
    int success;
    int64_t code;
    char error[512];
    buf_t content;
} http_result_t;

/* performs one request; headers is a NULL-terminated array of "Name: value" lines */
static void do_http(int httpType, const char *url, const unsigned char *body, size_t bodyLen, char **headers,
                    int connectTimeout, int readTimeout, volatile int *quit, http_result_t *r)
{
    url_t u;
    memset(r, 0, sizeof(*r));
    if (httpType != HTTP_GET && httpType != HTTP_POST) {
        r->code = HTTPERR_BAD_URL;
        snprintf(r->error, sizeof(r->error), "http request type %d not supported", httpType);
        return;
    }
    if (parse_url(url, 0, &u) != 0) {
        r->code = HTTPERR_BAD_URL;
        snprintf(r->error, sizeof(r->error), "URL using bad/illegal format or unsupported protocol: %s", url ? url : "");
        free(u.target);
        return;
    }
    /* a GET carries its content in the query */
    if (httpType == HTTP_GET && bodyLen > 0) {
        size_t tl = strlen(u.target);
        char *t = malloc(tl + bodyLen * 3 + 2), *o = t + tl;
        memcpy(t, u.target, tl);
        *o++ = strchr(u.target, '?') ? '&' : '?';
        for (size_t i = 0; i < bodyLen; i++) {
            unsigned char c = body[i];
            if (c <= 0x20 || c >= 0x7f || strchr("\"<>\\^`{|}#", c)) o += sprintf(o, "%%%02X", c);
            else *o++ = (char)c;
        }
        *o = 0;
        free(u.target);
        u.target = t;
        bodyLen = 0;
    }
    int fd = connect_to(&u, connectTimeout, quit, r->error, sizeof(r->error));
    if (fd < 0) { r->code = -fd; free(u.target); return; }

    buf_t req = { 0 };
    char line[1024];
    snprintf(line, sizeof(line), " HTTP/1.1\r\nHost: %s\r\nUser-Agent: u2netsdk/%s\r\nAccept: */*\r\nConnection: close\r\n",
             u.hostHeader, U2_VERSION_NAME);
    buf_add(&req, httpType == HTTP_GET ? "GET " : "POST ", httpType == HTTP_GET ? 4 : 5);
    buf_add(&req, u.target, strlen(u.target));
    buf_add(&req, line, strlen(line));
    if (httpType == HTTP_POST) {
        snprintf(line, sizeof(line), "Content-Type: application/x-www-form-urlencoded\r\nContent-Length: %zu\r\n", bodyLen);
        buf_add(&req, line, strlen(line));
    }
    for (int i = 0; headers && headers[i]; i++) {
        buf_add(&req, headers[i], strlen(headers[i]));
        buf_add(&req, "\r\n", 2);
    }
    buf_add(&req, "\r\n", 2);
    if (bodyLen) buf_add(&req, body, bodyLen);
    free(u.target);

    int rc = send_all(fd, req.p, req.len, readTimeout, quit);
    free(req.p);
    if (rc < 0) {
        close(fd);
        r->code = -rc;
        snprintf(r->error, sizeof(r->error), rc == -HTTPERR_ABORTED ? "aborted" :
                 rc == -HTTPERR_SEND_TIMEOUT ? "Send timed out" : "Failed sending data to the peer");
        return;
    }

    buf_t in = { 0 };
    size_t headerEnd = 0;
    int status = 0, chunked = 0, done = 0;
    long long contentLength = -1;
    int64_t deadline = now_ms() + (int64_t)(readTimeout > 0 ? readTimeout : 30) * 1000;
    unsigned char tmp[16384];
    while (!done) {
        if (quit && *quit) { r->code = HTTPERR_ABORTED; snprintf(r->error, sizeof(r->error), "aborted"); break; }
        struct pollfd pfd = { fd, POLLIN, 0 };
        int pr = poll(&pfd, 1, SLICE_MS);
        if (pr == 0) {
            if (now_ms() > deadline) {
                r->code = HTTPERR_RECV_TIMEOUT;
                snprintf(r->error, sizeof(r->error), "Operation timed out after %d seconds with %zu bytes received",
                         readTimeout > 0 ? readTimeout : 30, in.len);
                break;
            }
            continue;
        }
        ssize_t n = recv(fd, tmp, sizeof(tmp), 0);
        if (n < 0 && (errno == EAGAIN || errno == EINTR)) continue;
        int eof = n <= 0;
        if (n > 0) { buf_add(&in, tmp, (size_t)n); deadline = now_ms() + (int64_t)(readTimeout > 0 ? readTimeout : 30) * 1000; }
        if (!headerEnd) {
            const unsigned char *he = in.p ? find_seq(in.p, in.len, "\r\n\r\n") : NULL;
            if (he) {
                headerEnd = (size_t)(he - in.p) + 4;
                char *hdr = malloc(headerEnd + 1);
                memcpy(hdr, in.p, headerEnd); hdr[headerEnd] = 0;
                char val[256];
                if (sscanf(hdr, "HTTP/%*d.%*d %d", &status) != 1) status = 0;
                if (header_value(hdr, "Transfer-Encoding", val, sizeof(val)) && strcasestr(val, "chunked")) chunked = 1;
                if (header_value(hdr, "Content-Length", val, sizeof(val))) contentLength = atoll(val);
                free(hdr);
                if (status == 0) { r->code = HTTPERR_BAD_RESPONSE; snprintf(r->error, sizeof(r->error), "Weird server reply"); break; }
                /* interim 1xx replies are skipped */
                if (status >= 100 && status < 200) {
                    memmove(in.p, in.p + headerEnd, in.len - headerEnd);
                    in.len -= headerEnd; headerEnd = 0; status = 0; contentLength = -1; chunked = 0;
                    continue;
                }
            }
        }
        if (headerEnd) {
            const unsigned char *b = in.p + headerEnd;
            size_t blen = in.len - headerEnd;
            if (chunked) {
                if (dechunk(b, blen, &r->content)) done = 1;
            } else if (contentLength >= 0) {
                if ((long long)blen >= contentLength) {
                    r->content.len = 0;
                    buf_add(&r->content, b, (size_t)contentLength);
                    done = 1;
                }
            } else if (eof) {
                r->content.len = 0;
                buf_add(&r->content, b, blen);
                done = 1;
            }
        }
        if (eof && !done) {
            r->code = HTTPERR_BAD_RESPONSE;
            snprintf(r->error, sizeof(r->error), headerEnd ? "Transferred a partial file" : "Empty reply from server");
            break;
        }
    }
    close(fd);
    free(in.p);
    if (done) {
        r->success = 1;
        r->code = status;
        r->error[0] = 0;
        if (!r->content.p) buf_add(&r->content, "", 0);
    } else {
        free(r->content.p);
        memset(&r->content, 0, sizeof(r->content));
    }
}

static void *http_worker(void *arg)
{
    loop_t *l = arg;
    pthread_mutex_lock(&g_lock);
    for (;;) {
        while (!l->quit && (l->paused || l->sendQ.count == 0))
            pthread_cond_wait(&l->cond, &g_lock);
        if (l->quit) break;
        item_t *task = q_pop(&l->sendQ);
        int n = 0;
        for (header_t *h = l->headers[task->httpType & 3]; h; h = h->next) n++;
        char **headers = calloc((size_t)n + 1, sizeof(char *));
        n = 0;
        for (header_t *h = l->headers[task->httpType & 3]; h; h = h->next) headers[n++] = strdup(h->text);
        int ct = l->httpConnectTimeout, rt = l->httpReadTimeout;
        pthread_mutex_unlock(&g_lock);

        http_result_t r;
        do_http(task->httpType, task->url, task->data, task->len, headers, ct, rt, &l->quit, &r);
        for (int i = 0; headers[i]; i++) free(headers[i]);
        free(headers);

        pthread_mutex_lock(&g_lock);
        item_t *res = calloc(1, sizeof(item_t));
        memcpy(res->guid, task->guid, sizeof(res->guid));
        res->success = r.success;
        res->code = r.code;
        res->error = strdup(r.error);
        res->data = r.content.p;
        res->len = r.content.len;
        res->recvTime = now_ms();
        q_push(&l->recvQ, res);
        item_free(task);
    }
    l->workerRunning = 0;
    pthread_cond_broadcast(&l->cond);
    pthread_mutex_unlock(&g_lock);
    return NULL;
}

/* ------------------------------------------------------------------ WebSocket */

static void sha1(const unsigned char *msg, size_t len, unsigned char out[20])
{
    uint32_t h[5] = { 0x67452301, 0xEFCDAB89, 0x98BADCFE, 0x10325476, 0xC3D2E1F0 };
    size_t total = ((len + 8) / 64 + 1) * 64;
    unsigned char *m = calloc(1, total);
    memcpy(m, msg, len);
    m[len] = 0x80;
    uint64_t bits = (uint64_t)len * 8;
    for (int i = 0; i < 8; i++) m[total - 1 - i] = (unsigned char)(bits >> (8 * i));
    for (size_t off = 0; off < total; off += 64) {
        uint32_t w[80];
        for (int i = 0; i < 16; i++)
            w[i] = (uint32_t)m[off + 4 * i] << 24 | (uint32_t)m[off + 4 * i + 1] << 16 | (uint32_t)m[off + 4 * i + 2] << 8 | m[off + 4 * i + 3];
        for (int i = 16; i < 80; i++) { uint32_t t = w[i - 3] ^ w[i - 8] ^ w[i - 14] ^ w[i - 16]; w[i] = t << 1 | t >> 31; }
        uint32_t a = h[0], b = h[1], c = h[2], d = h[3], e = h[4];
        for (int i = 0; i < 80; i++) {
            uint32_t f, k;
            if (i < 20) { f = (b & c) | (~b & d); k = 0x5A827999; }
            else if (i < 40) { f = b ^ c ^ d; k = 0x6ED9EBA1; }
            else if (i < 60) { f = (b & c) | (b & d) | (c & d); k = 0x8F1BBCDC; }
            else { f = b ^ c ^ d; k = 0xCA62C1D6; }
            uint32_t t = (a << 5 | a >> 27) + f + e + k + w[i];
            e = d; d = c; c = b << 30 | b >> 2; b = a; a = t;
        }
        h[0] += a; h[1] += b; h[2] += c; h[3] += d; h[4] += e;
    }
    free(m);
    for (int i = 0; i < 20; i++) out[i] = (unsigned char)(h[i / 4] >> (24 - 8 * (i % 4)));
}

static void base64(const unsigned char *p, size_t n, char *out)
{
    static const char tbl[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    size_t i = 0;
    for (; i + 2 < n; i += 3) {
        *out++ = tbl[p[i] >> 2]; *out++ = tbl[(p[i] & 3) << 4 | p[i + 1] >> 4];
        *out++ = tbl[(p[i + 1] & 15) << 2 | p[i + 2] >> 6]; *out++ = tbl[p[i + 2] & 63];
    }
    if (i < n) {
        *out++ = tbl[p[i] >> 2];
        if (i + 1 < n) { *out++ = tbl[(p[i] & 3) << 4 | p[i + 1] >> 4]; *out++ = tbl[(p[i + 1] & 15) << 2]; }
        else { *out++ = tbl[(p[i] & 3) << 4]; *out++ = '='; }
        *out++ = '=';
    }
    *out = 0;
}

/* one client frame (masked) */
static int ws_send_frame(int fd, int opcode, const unsigned char *p, size_t n, volatile int *quit)
{
    unsigned char hdr[14];
    size_t hl = 0;
    hdr[hl++] = (unsigned char)(0x80 | opcode);
    if (n < 126) hdr[hl++] = (unsigned char)(0x80 | n);
    else if (n < 65536) { hdr[hl++] = 0x80 | 126; hdr[hl++] = (unsigned char)(n >> 8); hdr[hl++] = (unsigned char)n; }
    else { hdr[hl++] = 0x80 | 127; for (int i = 7; i >= 0; i--) hdr[hl++] = (unsigned char)((uint64_t)n >> (8 * i)); }
    pthread_mutex_lock(&g_lock);
    uint64_t r = next_rand();
    pthread_mutex_unlock(&g_lock);
    unsigned char mask[4] = { (unsigned char)r, (unsigned char)(r >> 8), (unsigned char)(r >> 16), (unsigned char)(r >> 24) };
    memcpy(hdr + hl, mask, 4); hl += 4;
    unsigned char *frame = malloc(hl + n + 1);
    memcpy(frame, hdr, hl);
    for (size_t i = 0; i < n; i++) frame[hl + i] = p[i] ^ mask[i & 3];
    int rc = send_all(fd, frame, hl + n, 10, quit);
    free(frame);
    return rc;
}

/* closes the connection of a WebSocket loop: marks it inactive and queues the event */
static void ws_end(loop_t *l, const char *type, const char *reason)
{
    pthread_mutex_lock(&g_lock);
    push_ws_event(l, type, reason, reason ? strlen(reason) : 0, 0);
    l->started = 0;
    l->overstock = 0;
    pthread_mutex_unlock(&g_lock);
}

static void *ws_worker(void *arg)
{
    loop_t *l = arg;
    url_t u;
    char err[512];
    pthread_mutex_lock(&g_lock);
    char *url = dupstr(l->wsUrl);
    int ct = l->wsConnectTimeout, rt = l->wsRespTimeout;
    pthread_mutex_unlock(&g_lock);

    int fd = -1;
    if (parse_url(url, 1, &u) != 0) {
        ws_end(l, "OT_WsConnectErrorRST", "bad url");
        goto out;
    }
    fd = connect_to(&u, ct, &l->quit, err, sizeof(err));
    if (fd < 0) {
        ws_end(l, fd == -HTTPERR_ABORTED ? "OT_WsConnectCancelRST" : "OT_WsConnectErrorRST", err);
        fd = -1;
        goto out;
    }
    /* handshake */
    {
        unsigned char nonce[16];
        char key[32], expect[32], req[1024];
        pthread_mutex_lock(&g_lock);
        for (int i = 0; i < 16; i += 8) { uint64_t r = next_rand(); memcpy(nonce + i, &r, 8); }
        pthread_mutex_unlock(&g_lock);
        base64(nonce, 16, key);
        char acc[128];
        snprintf(acc, sizeof(acc), "%s258EAFA5-E914-47DA-95CA-C5AB0DC85B11", key);
        unsigned char digest[20];
        sha1((unsigned char *)acc, strlen(acc), digest);
        base64(digest, 20, expect);
        snprintf(req, sizeof(req), "GET %s HTTP/1.1\r\nHost: %s\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n"
                 "Sec-WebSocket-Key: %s\r\nSec-WebSocket-Version: 13\r\nUser-Agent: u2netsdk/%s\r\n\r\n",
                 u.target, u.hostHeader, key, U2_VERSION_NAME);
        if (send_all(fd, req, strlen(req), ct, &l->quit) != 0) {
            ws_end(l, l->quit ? "OT_WsConnectCancelRST" : "OT_WsConnectErrorRST", "handshake send failed");
            goto out;
        }
        buf_t in = { 0 };
        int64_t deadline = now_ms() + (int64_t)(ct > 0 ? ct : 10) * 1000;
        const unsigned char *he = NULL;
        while (!he) {
            if (l->quit) break;
            if (now_ms() > deadline) break;
            struct pollfd pfd = { fd, POLLIN, 0 };
            if (poll(&pfd, 1, SLICE_MS) <= 0) continue;
            /* byte by byte up to the blank line, so no frame that follows is swallowed */
            unsigned char c;
            ssize_t n = recv(fd, &c, 1, 0);
            if (n <= 0) break;
            buf_add(&in, &c, 1);
            he = find_seq(in.p, in.len, "\r\n\r\n");
        }
        int status = 0;
        char val[128] = "";
        if (he) {
            sscanf((char *)in.p, "HTTP/%*d.%*d %d", &status);
            header_value((char *)in.p, "Sec-WebSocket-Accept", val, sizeof(val));
        }
        free(in.p);
        if (!he || status != 101 || strcmp(val, expect) != 0) {
            ws_end(l, l->quit ? "OT_WsConnectCancelRST" : "OT_WsConnectErrorRST",
                   !he ? "handshake timed out" : "handshake refused");
            goto out;
        }
    }
    pthread_mutex_lock(&g_lock);
    push_ws_event(l, "OT_WsOpenRST", NULL, 0, 0);
    pthread_mutex_unlock(&g_lock);

    {
        buf_t in = { 0 }, msg = { 0 };
        int msgOpcode = 0;
        int64_t lastRecv = now_ms();
        unsigned char tmp[16384];
        const char *endType = NULL;
        char reason[256] = "";
        while (!endType) {
            pthread_mutex_lock(&g_lock);
            int quit = l->quit, byPause = l->closeByPause, paused = l->paused;
            item_t *batch = NULL, **tail = &batch;
            if (!quit && !byPause && !paused) {
                item_t *it;
                while ((it = q_pop(&l->sendQ))) { *tail = it; tail = &it->next; }
                if (l->overstock && l->sendQ.count <= l->drop) {
                    l->overstock = 0;
                    push_ws_event(l, "OT_WsOverstockDropRST", NULL, 0, 0);
                }
            }
            pthread_mutex_unlock(&g_lock);
            if (quit || byPause) {
                static const unsigned char bye[2] = { 0x03, 0xE8 };   /* 1000 */
                ws_send_frame(fd, 0x8, bye, 2, NULL);
                endType = quit ? "OT_WsCloseSelfRST" : "OT_WsClosePauseRST";
                break;
            }
            int sendFailed = 0;
            while (batch) {
                item_t *it = batch;
                batch = it->next;
                if (!sendFailed && ws_send_frame(fd, it->isBinary ? 0x2 : 0x1, it->data, it->len, &l->quit) != 0) sendFailed = 1;
                item_free(it);
            }
            if (sendFailed && !l->quit) { endType = "OT_WsCloseElseRST"; snprintf(reason, sizeof(reason), "send failed"); break; }

            struct pollfd pfd = { fd, POLLIN, 0 };
            int pr = poll(&pfd, 1, 5);
            if (pr > 0) {
                ssize_t n = recv(fd, tmp, sizeof(tmp), 0);
                if (n < 0 && (errno == EAGAIN || errno == EINTR)) continue;
                if (n <= 0) {
                    endType = "OT_WsCloseElseRST";
                    snprintf(reason, sizeof(reason), "%s", n == 0 ? "connection closed by peer" : strerror(errno));
                    break;
                }
                lastRecv = now_ms();
                buf_add(&in, tmp, (size_t)n);
                /* whole frames in the buffer */
                size_t off = 0;
                for (;;) {
                    unsigned char *p = in.p + off;
                    size_t avail = in.len - off;
                    if (avail < 2) break;
                    int fin = p[0] & 0x80, opcode = p[0] & 0x0f, masked = p[1] & 0x80;
                    uint64_t plen = p[1] & 0x7f;
                    size_t hl = 2;
                    if (plen == 126) { if (avail < 4) break; plen = (uint64_t)p[2] << 8 | p[3]; hl = 4; }
                    else if (plen == 127) { if (avail < 10) break; plen = 0; for (int i = 0; i < 8; i++) plen = plen << 8 | p[2 + i]; hl = 10; }
                    if (masked) hl += 4;
                    if (avail < hl + plen) break;
                    unsigned char *payload = p + hl;
                    if (masked) for (uint64_t i = 0; i < plen; i++) payload[i] ^= p[hl - 4 + (i & 3)];
                    off += hl + (size_t)plen;
                    if (opcode == 0x9) {
                        ws_send_frame(fd, 0xA, payload, (size_t)plen, &l->quit);
                    } else if (opcode == 0x8) {
                        int code = plen >= 2 ? (payload[0] << 8 | payload[1]) : 1005;
                        snprintf(reason, sizeof(reason), "closed by server, code %d%s%.*s", code, plen > 2 ? ": " : "",
                                 plen > 2 ? (int)(plen - 2) : 0, plen > 2 ? (char *)payload + 2 : "");
                        ws_send_frame(fd, 0x8, payload, plen >= 2 ? 2 : 0, NULL);
                        endType = "OT_WsCloseElseRST";
                        break;
                    } else if (opcode == 0x1 || opcode == 0x2 || opcode == 0x0) {
                        if (opcode != 0) { msg.len = 0; msgOpcode = opcode; }
                        buf_add(&msg, payload, (size_t)plen);
                        if (fin && msgOpcode) {
                            pthread_mutex_lock(&g_lock);
                            push_ws_event(l, "OT_WsRecvRST", msg.p, msg.len, lastRecv);
                            pthread_mutex_unlock(&g_lock);
                            msg.len = 0; msgOpcode = 0;
                        }
                    }
                }
                if (off) { memmove(in.p, in.p + off, in.len - off); in.len -= off; }
            } else if (pr < 0 && errno != EINTR) {
                endType = "OT_WsCloseElseRST";
                snprintf(reason, sizeof(reason), "%s", strerror(errno));
            } else if (rt > 0 && now_ms() - lastRecv > (int64_t)rt * 1000) {
                endType = "OT_WsCloseTimeoutRST";
            }
        }
        free(in.p);
        free(msg.p);
        ws_end(l, endType, strcmp(endType, "OT_WsCloseElseRST") == 0 ? reason : NULL);
    }
out:
    if (fd >= 0) close(fd);
    free(u.target);
    free(url);
    pthread_mutex_lock(&g_lock);
    l->workerRunning = 0;
    pthread_cond_broadcast(&l->cond);
    pthread_mutex_unlock(&g_lock);
    return NULL;
}

/* ------------------------------------------------------------------ loop life cycle */

/* under g_lock: starts the worker unless one is running. An ended worker (a WebSocket whose connection
 * ended is no longer started, though its thread may still be on its way out) is joined first. */
static void start_worker(loop_t *l)
{
    if (l->hasThread && l->workerRunning && l->started) return;
    if (l->hasThread) {
        pthread_t t = l->thread;
        l->hasThread = 0;
        pthread_mutex_unlock(&g_lock);
        pthread_join(t, NULL);
        pthread_mutex_lock(&g_lock);
        if (l->hasThread) return;
    }
    l->quit = 0;
    l->closeByPause = 0;
    l->workerRunning = 1;
    l->started = 1;
    if (pthread_create(&l->thread, NULL, l->kind == LOOP_HTTP ? http_worker : ws_worker, l) != 0) {
        l->workerRunning = 0;
        l->started = 0;
        return;
    }
    l->hasThread = 1;
}

/* under g_lock: stops and joins the worker (the lock is released while waiting) */
static void stop_worker(loop_t *l)
{
    l->quit = 1;
    l->started = 0;
    q_clear(&l->sendQ);
    l->overstock = 0;
    pthread_cond_broadcast(&l->cond);
    if (l->hasThread) {
        pthread_t t = l->thread;
        l->hasThread = 0;
        pthread_mutex_unlock(&g_lock);
        pthread_join(t, NULL);
        pthread_mutex_lock(&g_lock);
    }
    /* a worker joined by another caller: wait until it has returned */
    while (l->workerRunning) pthread_cond_wait(&l->cond, &g_lock);
}

static void free_loop(loop_t *l)
{
    q_clear(&l->sendQ);
    q_clear(&l->recvQ);
    for (int i = 0; i < HTTP_TYPES; i++) {
        header_t *h = l->headers[i];
        while (h) { header_t *n = h->next; free(h->text); free(h); h = n; }
    }
    pthread_cond_destroy(&l->cond);
    free(l->wsUrl);
    free(l->name);
    free(l);
}

/* ------------------------------------------------------------------ exported API */

#define EXPORT __attribute__((visibility("default")))

/* B01 */
EXPORT int u2_init(const char *gameName)
{
    pthread_mutex_lock(&g_lock);
    snprintf(g_gameName, sizeof(g_gameName), "%s", gameName ? gameName : "");
    g_inited = 1;
    g_appPaused = 0;
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* B02: quits and frees every loop */
EXPORT int u2_destroy(void)
{
    pthread_mutex_lock(&g_lock);
    while (g_loops) {
        loop_t *l = g_loops;
        g_loops = l->next;
        stop_worker(l);
        free_loop(l);
    }
    g_inited = 0;
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* B02: app to background: HTTP loops hold their queues, open WebSockets close (OT_WsClosePauseRST) */
EXPORT int u2_pause(void)
{
    pthread_mutex_lock(&g_lock);
    if (!g_appPaused) {
        g_appPaused = 1;
        for (loop_t *l = g_loops; l; l = l->next) {
            if (l->kind == LOOP_HTTP) {
                l->paused++;
            } else if (l->started && l->workerRunning) {
                l->closeByPause = 1;
                l->reopenOnResume = 1;
            }
        }
    }
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* B02: app back: HTTP loops go on, WebSockets closed by the pause connect again */
EXPORT int u2_resume(void)
{
    pthread_mutex_lock(&g_lock);
    if (g_appPaused) {
        g_appPaused = 0;
        for (loop_t *l = g_loops; l; l = l->next) {
            if (l->kind == LOOP_HTTP) {
                if (l->paused > 0) l->paused--;
                pthread_cond_broadcast(&l->cond);
            } else if (l->reopenOnResume) {
                l->reopenOnResume = 0;
                start_worker(l);
            }
        }
    }
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* B03 */
EXPORT int u2_createTaskLoop(const char *type, const char *taskLoopName)
{
    int kind = type && strcmp(type, TYPE_HTTP) == 0 ? LOOP_HTTP : type && strcmp(type, TYPE_WS) == 0 ? LOOP_WS : 0;
    if (!kind || !taskLoopName || !*taskLoopName) return -3;
    pthread_mutex_lock(&g_lock);
    if (find_loop(taskLoopName)) { pthread_mutex_unlock(&g_lock); return -4; }
    loop_t *l = calloc(1, sizeof(loop_t));
    l->name = strdup(taskLoopName);
    l->kind = kind;
    pthread_cond_init(&l->cond, NULL);
    l->httpConnectTimeout = 10;
    l->httpReadTimeout = 30;
    l->wsConnectTimeout = 10;
    l->wsRespTimeout = 0;
    l->next = g_loops;
    g_loops = l;
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* B04: HTTP: the worker starts taking tasks; WebSocket: connects to the set url (again after an end) */
EXPORT int u2_runTaskLoop(const char *taskLoopName)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (!l) { pthread_mutex_unlock(&g_lock); return -2; }
    start_worker(l);
    int rc = l->started ? 0 : -5;
    pthread_mutex_unlock(&g_lock);
    return rc;
}

/* B05: stops the worker, drops the tasks not sent yet; a WebSocket closes (OT_WsCloseSelfRST) */
EXPORT int u2_quitTaskLoop(const char *taskLoopName)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (!l) { pthread_mutex_unlock(&g_lock); return -2; }
    l->reopenOnResume = 0;
    stop_worker(l);
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* B06 */
EXPORT int u2_destroyTaskLoop(const char *taskLoopName)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (!l) { pthread_mutex_unlock(&g_lock); return -2; }
    loop_t **pp = &g_loops;
    while (*pp != l) pp = &(*pp)->next;
    *pp = l->next;
    stop_worker(l);
    free_loop(l);
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* B07 */
EXPORT int u2_pauseTaskLoop(const char *taskLoopName)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (l) l->paused++;
    pthread_mutex_unlock(&g_lock);
    return l ? 0 : -2;
}

/* B08 */
EXPORT int u2_resumeTaskLoop(const char *taskLoopName)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (l) {
        if (l->paused > 0) l->paused--;
        pthread_cond_broadcast(&l->cond);
    }
    pthread_mutex_unlock(&g_lock);
    return l ? 0 : -2;
}

/* B09: tasks waiting to be sent */
EXPORT int u2_getTaskLoopQueueSize(const char *taskLoopName, int *queueSize)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (queueSize) *queueSize = l ? l->sendQ.count : 0;
    pthread_mutex_unlock(&g_lock);
    return l ? 0 : -2;
}

/* B10 */
EXPORT int u2_isTaskLoopActive(const char *taskLoopName)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    int active = l && g_inited && l->started;
    pthread_mutex_unlock(&g_lock);
    return active;
}

static int post_http(const char *taskLoopName, int httpType, const char *url, const char *content,
                     char *outbuffer, int len, int immediate)
{
    out_str(outbuffer, len, "");
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (!l || l->kind != LOOP_HTTP) { pthread_mutex_unlock(&g_lock); return -2; }
    item_t *it = calloc(1, sizeof(item_t));
    new_guid(it->guid);
    it->httpType = httpType;
    it->url = dupstr(url);
    it->len = content ? strlen(content) : 0;
    it->data = (unsigned char *)dupstr(content);
    if (immediate) q_push_front(&l->sendQ, it); else q_push(&l->sendQ, it);
    out_str(outbuffer, len, it->guid);
    pthread_cond_broadcast(&l->cond);
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* B11: queues a request; the task guid goes to outbuffer */
EXPORT int u2_postHttpTask(const char *taskLoopName, int httpType, const char *url, const char *content,
                           char *outbuffer, int len)
{
    return post_http(taskLoopName, httpType, url, content, outbuffer, len, 0);
}

/* B12: the same, ahead of the waiting tasks */
EXPORT int u2_postImmediateHttpTask(const char *taskLoopName, int httpType, const char *url, const char *content,
                                    char *outbuffer, int len)
{
    return post_http(taskLoopName, httpType, url, content, outbuffer, len, 1);
}

/* B13 / B22: guid of the front result; returns its length (0 when none) */
static int front_guid(const char *taskLoopName, unsigned char *outbuffer, int len)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    int n = 0;
    if (l && l->recvQ.head) n = out_bytes(outbuffer, len, l->recvQ.head->guid, strlen(l->recvQ.head->guid));
    pthread_mutex_unlock(&g_lock);
    return n;
}

EXPORT int u2_frontHttpRecvTask(const char *taskLoopName, unsigned char *outbuffer, int len)
{
    return front_guid(taskLoopName, outbuffer, len);
}

/* B14 */
EXPORT int u2_frontHttpRecvTask_success(const char *taskLoopName, const char *taskGuid)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    item_t *it = l ? q_find(&l->recvQ, taskGuid) : NULL;
    int ok = it ? it->success : 0;
    pthread_mutex_unlock(&g_lock);
    return ok;
}

/* B15: the HTTP status on success, one of HTTPERR_xxx on failure, -1 when no such result */
EXPORT int64_t u2_frontHttpRecvTask_resultCode(const char *taskLoopName, const char *taskGuid)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    item_t *it = l ? q_find(&l->recvQ, taskGuid) : NULL;
    int64_t code = it ? it->code : -1;
    pthread_mutex_unlock(&g_lock);
    return code;
}

/* B16 */
EXPORT int u2_frontHttpRecvTask_error(const char *taskLoopName, const char *taskGuid, char *outbuffer, int len)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    item_t *it = l ? q_find(&l->recvQ, taskGuid) : NULL;
    int n = out_str(outbuffer, len, it && it->error ? it->error : "");
    pthread_mutex_unlock(&g_lock);
    return n;
}

/* B17 / B24: content bytes, cut at len; returns the count copied */
static int result_content(const char *taskLoopName, const char *taskGuid, unsigned char *outbuffer, int len)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    item_t *it = l ? q_find(&l->recvQ, taskGuid) : NULL;
    int n = it ? out_bytes(outbuffer, len, it->data, it->len) : 0;
    pthread_mutex_unlock(&g_lock);
    return n;
}

EXPORT int u2_frontHttpRecvTask_content(const char *taskLoopName, const char *taskGuid, unsigned char *outbuffer, int len)
{
    return result_content(taskLoopName, taskGuid, outbuffer, len);
}

/* B18: seconds */
EXPORT int u2_setWebSocketTimeout(const char *taskLoopName, int connectTimeout, int respTimeout)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (l) { l->wsConnectTimeout = connectTimeout; l->wsRespTimeout = respTimeout; }
    pthread_mutex_unlock(&g_lock);
    return l ? 0 : -2;
}

/* B19: waiting upstream frames: rise -> OT_WsOverstockRiseRST, back to drop -> OT_WsOverstockDropRST,
 * at max a frame is dropped with OT_WsOverstockMaxRST */
EXPORT int u2_setWebSocketThreshold(const char *taskLoopName, int rise, int drop, int max)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (l) { l->rise = rise; l->drop = drop; l->max = max; }
    pthread_mutex_unlock(&g_lock);
    return l ? 0 : -2;
}

/* B20 */
EXPORT int u2_setWebSocketUrl(const char *taskLoopName, const char *url)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (l) { free(l->wsUrl); l->wsUrl = dupstr(url); }
    pthread_mutex_unlock(&g_lock);
    return l ? 0 : -2;
}

/* B21: queues a text (or binary) frame for the server */
EXPORT int u2_postWebSocketTask(const char *taskLoopName, const char *content, int isBinary)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (!l || l->kind != LOOP_WS || !l->started) { pthread_mutex_unlock(&g_lock); return -2; }
    if (l->max > 0 && l->sendQ.count >= l->max) {
        push_ws_event(l, "OT_WsOverstockMaxRST", NULL, 0, 0);
        pthread_mutex_unlock(&g_lock);
        return -6;
    }
    item_t *it = calloc(1, sizeof(item_t));
    it->len = content ? strlen(content) : 0;
    it->data = (unsigned char *)dupstr(content);
    it->isBinary = isBinary != 0;
    q_push(&l->sendQ, it);
    if (l->rise > 0 && !l->overstock && l->sendQ.count >= l->rise) {
        l->overstock = 1;
        push_ws_event(l, "OT_WsOverstockRiseRST", NULL, 0, 0);
    }
    pthread_mutex_unlock(&g_lock);
    return 0;
}

/* B22 */
EXPORT int u2_frontWebSocketRecvTask(const char *taskLoopName, unsigned char *outbuffer, int len)
{
    return front_guid(taskLoopName, outbuffer, len);
}

/* B23: OT_WsOpenRST, OT_WsConnectErrorRST, ..., or OT_WsRecvRST for data; returns the length */
EXPORT int u2_frontWebSocketRecvTask_type(const char *taskLoopName, const char *taskGuid, unsigned char *outbuffer, int len)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    item_t *it = l ? q_find(&l->recvQ, taskGuid) : NULL;
    int n = it && it->type ? out_bytes(outbuffer, len, it->type, strlen(it->type)) : 0;
    pthread_mutex_unlock(&g_lock);
    return n;
}

/* B24: the data, or the reason of OT_WsCloseElseRST */
EXPORT int u2_frontWebSocketRecvTask_content(const char *taskLoopName, const char *taskGuid, unsigned char *outbuffer, int len)
{
    return result_content(taskLoopName, taskGuid, outbuffer, len);
}

/* B25: ms since the Unix epoch when the frame arrived (0 for events) */
EXPORT int64_t u2_frontWebSocketRecvTask_recvTime(const char *taskLoopName, const char *taskGuid)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    item_t *it = l ? q_find(&l->recvQ, taskGuid) : NULL;
    int64_t t = it ? it->recvTime : 0;
    pthread_mutex_unlock(&g_lock);
    return t;
}

/* B26 */
EXPORT int u2_popRecvTask(const char *taskLoopName)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    item_t *it = l ? q_pop(&l->recvQ) : NULL;
    item_free(it);
    pthread_mutex_unlock(&g_lock);
    return it ? 0 : -1;
}

/* B27 */
EXPORT int u2_getRecvTaskCount(const char *taskLoopName)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    int n = l ? l->recvQ.count : 0;
    pthread_mutex_unlock(&g_lock);
    return n;
}

/* BXX.8 */
EXPORT int u2_clearRecvTasks(const char *taskLoopName)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (l) q_clear(&l->recvQ);
    pthread_mutex_unlock(&g_lock);
    return l ? 0 : -2;
}

/* http extra header, per request type */
EXPORT int u2_addHttpHeader(const char *taskLoopName, int httpType, const char *header)
{
    if (httpType < 0 || httpType >= HTTP_TYPES || !header) return -3;
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (l) {
        header_t *h = calloc(1, sizeof(header_t)), **pp = &l->headers[httpType];
        h->text = strdup(header);
        while (*pp) pp = &(*pp)->next;
        *pp = h;
    }
    pthread_mutex_unlock(&g_lock);
    return l ? 0 : -2;
}

EXPORT int u2_clearHttpHeader(const char *taskLoopName, int httpType)
{
    if (httpType < 0 || httpType >= HTTP_TYPES) return -3;
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (l) {
        header_t *h = l->headers[httpType];
        while (h) { header_t *n = h->next; free(h->text); free(h); h = n; }
        l->headers[httpType] = NULL;
    }
    pthread_mutex_unlock(&g_lock);
    return l ? 0 : -2;
}

/* seconds */
EXPORT int u2_setHttpTimeout(const char *taskLoopName, int timeout4Connect, int timeout4Read)
{
    pthread_mutex_lock(&g_lock);
    loop_t *l = find_loop(taskLoopName);
    if (l) { l->httpConnectTimeout = timeout4Connect; l->httpReadTimeout = timeout4Read; }
    pthread_mutex_unlock(&g_lock);
    return l ? 0 : -2;
}

/* B28: in the background: times a GET of the delay server, then posts the delay to the report server */
typedef struct { char *delayUrl, *reportUrl, *token; } netcheck_t;

static void *netcheck_worker(void *arg)
{
    netcheck_t *c = arg;
    http_result_t r;
    int64_t t0 = now_ms();
    do_http(HTTP_GET, c->delayUrl, NULL, 0, NULL, 10, 10, NULL, &r);
    int64_t delay = r.success ? now_ms() - t0 : -1;
    free(r.content.p);
    if (c->reportUrl[0]) {
        char body[512];
        int n = snprintf(body, sizeof(body), "token=%s&delay=%lld&code=%lld", c->token, (long long)delay, (long long)r.code);
        do_http(HTTP_POST, c->reportUrl, (unsigned char *)body, (size_t)n, NULL, 10, 10, NULL, &r);
        free(r.content.p);
    }
    free(c->delayUrl); free(c->reportUrl); free(c->token); free(c);
    return NULL;
}

EXPORT int u2_networkCheck(const char *delayServerUrl, const char *reportServerUrl, const char *reportToken)
{
    if (!delayServerUrl || !*delayServerUrl) return -3;
    netcheck_t *c = calloc(1, sizeof(netcheck_t));
    c->delayUrl = dupstr(delayServerUrl);
    c->reportUrl = dupstr(reportServerUrl);
    c->token = dupstr(reportToken);
    pthread_t t;
    if (pthread_create(&t, NULL, netcheck_worker, c) != 0) {
        free(c->delayUrl); free(c->reportUrl); free(c->token); free(c);
        return -5;
    }
    pthread_detach(t);
    return 0;
}

/* B29 */
EXPORT int u2_versionName(char *outbuffer, int len)
{
    return out_str(outbuffer, len, U2_VERSION_NAME);
}

/* B30 */
EXPORT int u2_versionCode(char *outbuffer, int len)
{
    return out_str(outbuffer, len, U2_VERSION_CODE);
}
