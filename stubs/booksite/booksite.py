#!/usr/bin/env python3
"""Stand-in for the bookshop sites that the plug-ins read (当当网: list/search/product/img hosts of
dangdang.com; 卓越网: www.joyo.com, www.amazon.cn and its images host), which can't be reached here.

It is an HTTP proxy target: the program reaches it through mono's http_proxy setting, so every
request comes with its full URL and is served by its host and path. Every page is made from the
catalogue beside this file (catalogue.json) and the request; all covers are the one blank
placeholder cover.jpg. Past the last page a list is empty (status 200).

    python3 stubs/booksite/booksite.py [port]      # listens on 127.0.0.1, port 8765 by default
"""
import datetime
import json
import math
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
with open(os.path.join(HERE, "catalogue.json"), encoding="utf-8") as f:
    CATALOGUE = json.load(f)
with open(os.path.join(HERE, "cover.jpg"), "rb") as f:
    COVER = f.read()
CATEGORIES = {c["id"]: c for c in CATALOGUE["categories"]}
BOOKS = CATALOGUE["books"]
DD_PAGE = 20


def children(cat_id):
    return [c for c in CATALOGUE["categories"] if c["parent"] == cat_id]


def in_category(book, cat_id):
    return book["cat"] == cat_id or book["cat"].startswith(cat_id + ".")


def onshelf_date(book):
    return datetime.date.today() - datetime.timedelta(days=book["onshelf"])


def page_of(books, page, size):
    return books[(page - 1) * size: page * size]


def sort_books(books, key):
    """key: sales (default), time (newest on shelf), price / dprice up or down."""
    orders = {
        "sales": (lambda b: -b["sales"]),
        "time": (lambda b: b["onshelf"]),
        "price_up": (lambda b: b["ddprice"]),
        "price_down": (lambda b: -b["ddprice"]),
    }
    return sorted(books, key=orders.get(key, orders["sales"]))


# ---------------------------------------------------------------- 当当网 (GB18030)

def dd_page(title, body):
    return ("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\">"
            "<title>%s - 当当网</title></head><body>%s</body></html>" % (title, body))


def dd_list(books):
    blocks = []
    for b in books:
        blocks.append(
            '<div class="list_r_list_book"><a href="http://product.dangdang.com/product.aspx?product_id=%d" '
            'target="_blank" title="%s">%s</a>\n<p>作者：%s　出版社：%s　出版时间：%s</p>\n'
            '<p>定价：￥%.2f　当当价：￥%.2f</p>\n<p class="pub_link_img"></p></div>\n'
            % (b["id"], b["name"], b["name"], b["author"], b["press"], b["pub"], b["price"], b["ddprice"]))
    return "".join(blocks)


def dd_category(path, query):
    m = re.match(r"^/([\d.]+?)(?:_P(\d+))?(?:_S(\d))?(?:_T2)?\.htm$", path)
    if not m or m.group(1) not in CATEGORIES:
        return None
    cat_id, page, sort = m.group(1), m.group(2), m.group(3)
    cat = CATEGORIES[cat_id]
    links = "".join('<li><a href="%s.htm" name="linkCatalog">%s</a></li>\n' % (c["id"], c["name"])
                    for c in children(cat_id))
    books = [b for b in BOOKS if in_category(b, cat_id)]
    press = query.get("key3", [""])[0]
    if press:
        books = [b for b in books if press in b["press"]]
    stock = query.get("laststock", ["lall"])[0]
    limits = {"l3": (0, 3), "l10": (0, 10), "l30": (0, 30), "m30": (31, 10 ** 6)}
    if stock in limits:
        low, high = limits[stock]
        books = [b for b in books if low <= b["onshelf"] <= high]
    begin, end = query.get("begin_date", [""])[0], query.get("end_date", [""])[0]
    if begin:
        books = [b for b in books if b["pub"].replace("-", "") >= begin[:6]]
    if end:
        books = [b for b in books if b["pub"].replace("-", "") < end[:6]]
    key = {"6": "time", "0": "price_up", "1": "price_down"}.get(sort, "sales")
    books = sort_books(books, key)
    body = '<ul id="catalog_list">%s</ul>\n<p>共%d种商品</p>\n%s' % (
        links, len(books), dd_list(page_of(books, int(page or 1), DD_PAGE)))
    return dd_page(cat["name"], body)


def dd_search(query):
    word, field = "", "name"
    for key, name in (("key1", "name"), ("key2", "author"), ("key3", "press")):
        if key in query:
            word, field = query[key][0], name
    page = int(query.get("page", ["1"])[0] or 1)
    books = [b for b in BOOKS if word and word in b[field]]
    return dd_page(word, "<p>共%d种商品</p>\n%s" % (len(books), dd_list(page_of(books, page, DD_PAGE))))


def dd_product(query):
    book = find_book(query.get("product_id", [""])[0])
    if book is None:
        return None
    if book["cover"]:
        cover = "http://img3.dangdang.com/%02d/%02d/%d_b.jpg" % (book["id"] % 23, book["id"] % 17, book["id"])
    else:
        cover = "http://img.dangdang.com/images/noimg_sml.jpg"
    body = ('<h1 id="name">%s</h1>\n<img id="largePic" src="%s" />\n<div class="book_messbox">\n'
            '<p>作　　者：<span id="author">%s</span></p>\n<p>出 版 社：<span id="press">%s</span></p>\n'
            '<p>出版时间：<span id="pubdate">%s</span></p>\n<p>I S B N：<span id="isbn">%s</span></p>\n'
            '<p>定价：<span id="price">￥%.2f</span></p>\n<p>当当价：<span id="ddprice">￥%.2f</span></p>\n'
            '<p>上架时间：%s</p>\n</div>\n<img id="buy" src="http://img.dangdang.com/images/buy.gif" />\n'
            '<div id="catalog">%s</div>'
            % (book["name"], cover, book["author"], book["press"], book["pub"], book["isbn"],
               book["price"], book["ddprice"], onshelf_date(book).isoformat(), book["catalog"]))
    return dd_page(book["name"], body)


def find_book(book_id):
    for b in BOOKS:
        if str(b["id"]) == book_id:
            return b
    return None


# ---------------------------------------------------------------- 卓越网 (UTF-8)

JOYO_BROWSE_PAGE = 20
JOYO_SEARCH_PAGE = 10
RANK_PAGE = 20
BY_NODE = {c["node"]: c for c in CATALOGUE["categories"]}


def lower_query(url):
    return {k.lower(): v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}


def joyo_page(title, body):
    return ("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">"
            "<title>%s - 卓越亚马逊</title></head><body>%s</body></html>" % (title, body))


def joyo_items(books, css):
    return "".join(
        '<div class="%s"><a href="http://www.amazon.cn/mn/detailApp?prodid=bkbk%d" class="title">%s</a>\n'
        '<span class="author">%s</span> <span class="press">%s</span> <span class="price">￥%.2f</span></div>\n'
        % (css, b["id"], b["name"], b["author"], b["press"], b["ddprice"]) for b in books)


def joyo_browse(query):
    cat = BY_NODE.get(query.get("nodeid", ""))
    if cat is None:
        return None
    links = "".join('<li><a href="browse/browse.asp?nodeID=%s&sortType=market&showType=1">%s</a></li>\n'
                    % (c["node"], c["name"]) for c in children(cat["id"]))
    orders = {
        "time": (lambda b: b["onshelf"]),
        "market": (lambda b: -b["sales"]),
        "price": (lambda b: b["ddprice"]),
        "dprice": (lambda b: -b["ddprice"]),
        "discount": (lambda b: b["ddprice"] / b["price"]),
        "ddiscount": (lambda b: -b["ddprice"] / b["price"]),
    }
    books = sorted([b for b in BOOKS if in_category(b, cat["id"])],
                   key=orders.get(query.get("sorttype", "market"), orders["market"]))
    page = int(query.get("pagenow", "1") or 1)
    body = ('<div id="assort"><h2>%s</h2><ul>%s</ul><p>总分类</p></div>\n'
            '<p class="count">共%d条</p>\n%s'
            % (cat["name"], links, len(books), joyo_items(page_of(books, page, JOYO_BROWSE_PAGE), "itemBrowse")))
    return joyo_page(cat["name"], body)


def joyo_search(query):
    kind = {"name": "name", "author": "author", "pubcomp": "press"}.get(query.get("searchkind", "name"), "name")
    word = query.get("keywords", "")
    books = [b for b in BOOKS if word and word in b[kind]]
    return joyo_result(word, books, int(query.get("page", "1") or 1))


def joyo_result(title, books, page):
    books = sort_books(books, "sales")
    return joyo_page(title, '<p class="count">共%d条</p>\n%s'
                     % (len(books), joyo_items(page_of(books, page, JOYO_SEARCH_PAGE), "searchItem")))


def joyo_advanced(query):
    """006's combined conditions; an empty value is no condition."""
    books = list(BOOKS)
    def number(name):
        try:
            return float(query.get(name, ""))
        except ValueError:
            return None
    if query.get("publisher"):
        books = [b for b in books if query["publisher"] in b["press"]]
    if query.get("browse_node"):
        cat = BY_NODE.get(query["browse_node"])
        books = [b for b in books if cat and in_category(b, cat["id"])]
    for name, field, low in (("price_up", "ddprice", True), ("prive_down", "ddprice", False),
                             ("list_price_up", "price", True), ("list_price_down", "price", False)):
        limit = number(name)
        if limit is not None:
            books = [b for b in books if (b[field] >= limit if low else b[field] <= limit)]
    discounts = {"1": (0, 0.3), "2": (0.3, 0.5), "3": (0.5, 0.7), "4": (0, 0.7), "5": (0.7, 10)}
    if query.get("discount") in discounts:
        low, high = discounts[query["discount"]]
        books = [b for b in books if low <= b["ddprice"] / b["price"] < high]
    if query.get("publish_time_up_year"):
        begin = "%s-%02d" % (query["publish_time_up_year"], int(query.get("publish_time_up_month") or 1))
        books = [b for b in books if b["pub"] >= begin]
    if query.get("publish_time_down_year"):
        end = "%s-%02d" % (query["publish_time_down_year"], int(query.get("publish_time_down_month") or 12))
        books = [b for b in books if b["pub"] <= end]
    shelf = {"1": (0, 3), "2": (0, 10), "3": (0, 30), "4": (31, 10 ** 6)}
    if query.get("onshelf_time") in shelf:
        low, high = shelf[query["onshelf_time"]]
        books = [b for b in books if low <= b["onshelf"] <= high]
    return joyo_result("高级搜索", books, int(query.get("page", "1") or 1))


def joyo_rank(query):
    cat = BY_NODE.get(query.get("nodeid", ""))
    if cat is None:
        return None
    days = {"day": 30, "week": 90, "month": 365}.get(query.get("paihangtype", "day"), 10 ** 6)
    books = sort_books([b for b in BOOKS if in_category(b, cat["id"]) and b["onshelf"] <= days], "sales")
    page = int(query.get("page", "1") or 1)
    links = "".join('<li><a href="/rank/rank.asp?nodeid=%s&uid=168-1600795-4410610">%s</a></li>\n'
                    % (c["node"], c["name"]) for c in CATALOGUE["categories"])
    pages = "".join('<a href="/rank/rank.asp?nodeid=%s&page=%d&paihangtype=%s">%d-%d位</a> '
                    % (cat["node"], n, query.get("paihangtype", "day"), (n - 1) * RANK_PAGE + 1, n * RANK_PAGE)
                    for n in range(2, 6))
    items = "".join('<div class="rankItem"><span class="no">%d</span><a href="http://www.amazon.cn/mn/detailApp?prodid=bkbk%d" class="title">%s</a>'
                    '<span class="price">￥%.2f</span></div>\n' % ((page - 1) * RANK_PAGE + i + 1, b["id"], b["name"], b["ddprice"])
                    for i, b in enumerate(page_of(books, page, RANK_PAGE)))
    return joyo_page(cat["name"] + "排行榜", '<ul class="rankNodes">%s</ul>\n<p>%s</p>\n%s' % (links, pages, items))


def joyo_product(query):
    book = find_book(re.sub(r"\D", "", query.get("prodid", "")))
    if book is None:
        return None
    cover = ("http://images.amazon.cn/images/m/md_%d.jpg" % book["id"] if book["cover"]
             else "http://images.amazon.cn/images/noimg_sml.gif")
    body = ('<h1 class="title">%s</h1>\n<div id="prodImage"><img id="mainImage" src="%s" /></div>\n<ul class="detail">\n'
            '<li>作者: <span class="author">%s</span></li>\n<li>出版社: <span class="press">%s</span></li>\n'
            '<li>出版日期: <span class="pubdate">%s</span></li>\n<li>ISBN: <span class="isbn">%s</span></li>\n'
            '<li>市场价: <span class="listprice">￥%.2f</span></li>\n<li>卓越价: <span class="ourprice">￥%.2f</span></li>\n'
            '<li>上架时间: %s</li>\n</ul>\n<input type="image" id="addToCart" src="http://images.amazon.cn/images/buy.gif" />\n'
            '<div class="catalog">%s</div>'
            % (book["name"], cover, book["author"], book["press"], book["pub"], book["isbn"], book["price"],
               book["ddprice"], onshelf_date(book).isoformat(), book["catalog"]))
    return joyo_page(book["name"], body)


def amazon(url):
    query = lower_query(url)
    path = url.path.lower()
    pages = {"/browse/browse.asp": joyo_browse, "/mn/searchapp": joyo_search, "/mn/advancedsearchapp": joyo_advanced,
             "/rank/rank.asp": joyo_rank, "/mn/detailapp": joyo_product}
    return utf8(pages[path](query)) if path in pages else None


def utf8(text):
    return None if text is None else (text, "utf-8")


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get("Host", "")).lower()
        handler = SITES.get(host)
        result = handler(url) if handler else None
        if result is None:
            self.send(404, b"not found", "text/plain")
        elif isinstance(result, bytes):
            self.send(200, result, "image/jpeg")
        else:
            text, encoding = result
            self.send(200, text.encode(encoding), "text/html; charset=" + encoding)

    def send(self, status, body, content_type):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        sys.stderr.write("booksite: %s\n" % (format % args))


def gb(text):
    return None if text is None else (text, "gb18030")


def cover(url):
    return COVER if url.path.lower().endswith(".jpg") and "noimg" not in url.path else None


SITES = {
    "list.dangdang.com": lambda u: gb(dd_category(u.path, parse_qs(u.query, encoding="gb18030"))),
    "search.dangdang.com": lambda u: gb(dd_search(parse_qs(u.query, encoding="gb18030"))),
    "product.dangdang.com": lambda u: gb(dd_product(parse_qs(u.query))),
    "img3.dangdang.com": cover,
    "www.joyo.com": amazon,
    "www.amazon.cn": amazon,
    "images.amazon.cn": cover,
}


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("booksite listening on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
